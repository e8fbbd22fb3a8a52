/*
 * Adds nothing to the generic UserAddress repository beyond a distinct type.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface IUserAddressRepository : IRepository<UserAddress>
	{
	}
}
