/*
 * Adds, updates, removes and fetches Referer records by key, by name together with version, or all
 * of them.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface IRefererService
	{
		bool AddReferer(Referer item);
		bool RemoveReferer(Referer item);
		bool UpdateReferer(Referer item);
		Referer GetReferer(decimal id);
		Referer Find(string name, string version);
		Referer[] GetReferers();
	}
}
