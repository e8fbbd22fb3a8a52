/*
 * Looks up envelope recipients; both methods log and return null if the query throws. GetByGuid
 * returns the first recipient with a matching guid, or null when none exists.
 * GetByUserGuidDistinct keeps recipients of the user's envelopes whose status is among those given
 * and whose email is not empty.
 */
using Groupdocs.Data.Signature;
using Groupdocs.Logging;
using System;
using System.Linq;

namespace Groupdocs.Data.MsSql.Signature
{
    public class SignatureEnvelopeRecipientRepository : EntitiesRepository<SignatureEnvelopeRecipient>, IRepository<SignatureEnvelopeRecipient>, ISignatureEnvelopeRecipientRepository
    {
        public SignatureEnvelopeRecipientRepository(IWelletraDb context) : base(context)
        {
        }

        public SignatureEnvelopeRecipient GetByGuid(string guid)
        {
            try
            {
                return this._context.SignatureEnvelopeRecipients.FirstOrDefault(l => l.Guid == guid);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Cannot get recipient by guid [guid:{0}]", guid), ex);
                return null;
            }
        }

        public SignatureEnvelopeRecipient[] GetByUserGuidDistinct(string guid, params EnvelopeStatus[] statuses)
        {
            try
            {
                // An empty statuses list matches no envelope, so the result is then an empty
                // array.
                var statusIds = statuses.Select(a => Convert.ToInt32(a)).ToList();
                var query = this._context.SignatureEnvelopeRecipients.Where(a => a.SignatureEnvelope.UserGuid == guid && statusIds.Contains(a.SignatureEnvelope.StatusId) && a.Email != string.Empty);
                // Keeps one recipient per email, so someone invited to several envelopes is listed
                // once.
                return query.DistinctBy(a => a.Email).ToArray();
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Cannot get recipients by user guid [guid:{0}]", guid), ex);
                return null;
            }
        }
    }
}
