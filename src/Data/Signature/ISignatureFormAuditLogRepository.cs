/*
 * Repository contract for form audit logs: an array by form id and a lookup by guid string.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureFormAuditLogRepository : IRepository<SignatureFormAuditLog>
    {
        SignatureFormAuditLog[] GetForForm(decimal formId);

        SignatureFormAuditLog GetByGuid(string guid);
    }
}
