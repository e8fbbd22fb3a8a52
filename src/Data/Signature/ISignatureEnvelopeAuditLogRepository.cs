/*
 * Repository contract for envelope audit logs: an array lookup by envelope id and a single lookup
 * by guid string.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureEnvelopeAuditLogRepository : IRepository<SignatureEnvelopeAuditLog>
    {
        SignatureEnvelopeAuditLog[] GetForEnvelope(decimal envelopeId);

        SignatureEnvelopeAuditLog GetByGuid(string guid);
    }
}
