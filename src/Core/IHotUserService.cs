/*
 * Adds, updates, removes and fetches HotUser records, one by decimal key or all as an array.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface IHotUserService
	{
		bool AddHotUser(HotUser item);
		bool RemoveHotUser(HotUser item);
		bool UpdateHotUser(HotUser item);
		HotUser GetHotUser(decimal id);
		HotUser[] GetHotUsers();
	}
}
