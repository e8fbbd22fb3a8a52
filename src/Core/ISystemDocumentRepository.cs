/*
 * Declares no members beyond the generic SystemDocument repository; it gives that repository its
 * own type.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface ISystemDocumentRepository : IRepository<SystemDocument>
	{
	}
}
