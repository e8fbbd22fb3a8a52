/*
 * Repository for signature contacts: paged per-user search with optional name, email and ordering
 * filters, lookup by GUID, and a per-user email existence check.
 */
namespace Groupdocs.Data.Signature
{
	using Groupdocs.Common;

	public interface ISignatureContactRepository: IRepository<SignatureContact>
	{
        PagedResult<SignatureContact> GetForUser(long userId, int page, int itemsPerPage, string firstName = null, string lastName = null, string email = null, string orderBy = null, bool orderAsc = true, bool useAnd = false);

	    SignatureContact GetByGuid(string guid);

		bool EmailExists(long userId, string email, string contactGuid);
	}
}
