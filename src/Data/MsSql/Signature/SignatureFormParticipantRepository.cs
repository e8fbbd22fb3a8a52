/*
 * Loads signature form participants by GUID, by status, or by the MD5 of one of their documents.
 * Each lookup casts its query to an ObjectQuery to set OverwriteChanges, so participants the
 * context already tracks are refreshed from the database. Each lookup also eager-loads the
 * contact, among other relations. The GUID and status lookups return null after any exception,
 * while the MD5 lookup has no catch, so its errors reach the caller.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Groupdocs.Logging;

namespace Groupdocs.Data.MsSql.Signature
{
    public class SignatureFormParticipantRepository : EntitiesRepository<SignatureFormParticipant>, IRepository<SignatureFormParticipant>, Groupdocs.Data.Signature.ISignatureFormParticipantRepository
    {
        public SignatureFormParticipantRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets Form participant by Guid.
        /// </summary>
        public SignatureFormParticipant GetByGuid(string guid)
        {
            try
            {
                var data = (ObjectQuery<SignatureFormParticipant>)_context.SignatureFormParticipants.Where(p => p.Guid == guid);
                data.MergeOption = MergeOption.OverwriteChanges;
                return data.Include("Contact").Include("SignatureForm")
                    .Include("SignatureFormParticipantDocuments.SignatureFormParticipantFieldResponses")
                    .FirstOrDefault();
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Cannot find SignatureFormParticipant {0}", guid), e);
                return null;
            }
        }

        /// <summary>
        /// Gets participants by status.
        /// </summary>
        public SignatureFormParticipant[] GetByStatus(Groupdocs.Data.Signature.FormParticipantStatus status)
        {
            try
            {
                // The status is cast to short and then to int to compare with the integer
                // StatusId, and the results are ordered by descending Id.
                var data = (ObjectQuery<SignatureFormParticipant>)_context.SignatureFormParticipants.Where(p => p.StatusId == (int) (short) status)
                    .OrderByDescending(d => d.Id);
                data.MergeOption = MergeOption.OverwriteChanges;
                var participants = data.Include("Contact").Include("SignatureForm")
                    .Include("SignatureFormParticipantDocuments");
                // Unlike GetByGuid, a failure here returns null without logging.
                return participants.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public SignatureFormParticipant GetByFinalMd5(string md5)
        {
            // A participant matches if any of its documents has this MD5. With several matches,
            // FirstOrDefault returns one of them in no defined order.
            var data = (ObjectQuery<SignatureFormParticipant>)_context.SignatureFormParticipants.Where(p => p.SignatureFormParticipantDocuments.Any(d => d.DocumentMd5 == md5));
            data.MergeOption = MergeOption.OverwriteChanges;
            var participants = data.Include("Contact");
            return participants.FirstOrDefault();
        }
        
    }
}
