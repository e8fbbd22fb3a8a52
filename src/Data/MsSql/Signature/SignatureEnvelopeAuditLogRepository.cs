namespace Groupdocs.Data.MsSql.Signature
{
    using System;
    using System.Linq;

    using Groupdocs.Data.Signature;
    using Groupdocs.Logging;

    /// <summary> Envelope audit log entity repository for SQL database. </summary>
    public class SignatureEnvelopeAuditLogRepository : EntitiesRepository<SignatureEnvelopeAuditLog>, IRepository<SignatureEnvelopeAuditLog>, ISignatureEnvelopeAuditLogRepository
    {
        /// <summary> Initializes a new instance of the <see cref="SignatureEnvelopeAuditLogRepository" /> class. </summary>
        /// <param name="context">DB context.</param>
        public SignatureEnvelopeAuditLogRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>Gets audit logs for envelope.</summary>
        /// <param name="envelopeId">The envelope identifier.</param>
        /// <returns>Array of audit logs.</returns>
        public SignatureEnvelopeAuditLog[] GetForEnvelope(decimal envelopeId)
        {
            try
            {
                // Logs come back oldest first, ordered by Date.
                return this._context.SignatureEnvelopeAuditLogs.Where(a => a.EnvelopeId == envelopeId).OrderBy(a => a.Date).ToArray();
            }
            catch (Exception)
            {
                // Any query failure gives an empty array rather than null, so callers can iterate
                // without a null check but cannot tell an error from an envelope with no logs.
                return new SignatureEnvelopeAuditLog[0];
            }
        }

        /// <summary>
        /// Returns null both when no log has this guid and when the query fails. Only the failure
        /// is logged.
        /// </summary>
        public SignatureEnvelopeAuditLog GetByGuid(string guid)
        {
            try
            {
                return _context.SignatureEnvelopeAuditLogs.Where(a => a.Guid == guid).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Cannot get Audit Log by guid [guid:{0}]", guid), ex);
                return null;
            }
        }
    }
}
