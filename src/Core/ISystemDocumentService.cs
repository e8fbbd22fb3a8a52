/*
 * Adds, updates, removes and fetches SystemDocument records by decimal key.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface ISystemDocumentService
	{
		bool AddSystemDocument(SystemDocument item);
		bool RemoveSystemDocument(SystemDocument item);
		bool UpdateSystemDocument(SystemDocument item);
		SystemDocument GetSystemDocument(decimal id);
	}
}
