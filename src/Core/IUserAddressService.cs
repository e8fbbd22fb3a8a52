/*
 * Adds, updates, removes and fetches UserAddress records by decimal key.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface IUserAddressService
	{
		bool AddUserAddress(UserAddress item);
		bool RemoveUserAddress(UserAddress item);
		bool UpdateUserAddress(UserAddress item);
		UserAddress GetUserAddress(decimal id);
	}
}
