/*
 * Reads signature envelope documents, setting MergeOption.OverwriteChanges on each query so rows
 * the context already tracks are refreshed from the database. One method lists a user's documents
 * from envelopes in the given statuses, one per original MD5; the other finds a document by its
 * final MD5.
 */
using Groupdocs.Data.Signature;
using Groupdocs.Logging;
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace Groupdocs.Data.MsSql.Signature
{
    public class SignatureEnvelopeDocumentRepository : EntitiesRepository<SignatureEnvelopeDocument>, IRepository<SignatureEnvelopeDocument>, Groupdocs.Data.Signature.ISignatureEnvelopeDocumentRepository
    {
        public SignatureEnvelopeDocumentRepository(IWelletraDb context) : base(context)
        {

        }

        public SignatureEnvelopeDocument[] GetByUserGuidDistinct(string guid, params EnvelopeStatus[] statuses)
        {
            try
            {
                // Statuses become ints to compare with StatusId; with no statuses the list is
                // empty and nothing matches.
                var statusIds = statuses.Select(a => Convert.ToInt32(a)).ToList();
                var query = (ObjectQuery<SignatureEnvelopeDocument>)this._context.SignatureEnvelopeDocuments.Where(a => a.SignatureEnvelope.UserGuid == guid && statusIds.Contains(a.SignatureEnvelope.StatusId));
                query.MergeOption = MergeOption.OverwriteChanges;
                // Keeps one document per OriginalDocumentMD5, so a source file sent in several
                // envelopes appears once.
                return query.Include("SignatureEnvelope").Include("DocumentStatus").DistinctBy(a => a.OriginalDocumentMD5).ToArray();
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Cannot get documents by user guid [guid:{0}]", guid), ex);
                return null;
            }
        }

        public SignatureEnvelopeDocument GetByFinalMd5(string md5)
        {
            // Unlike GetByUserGuidDistinct, this has no try/catch, so query errors reach the
            // caller.
            var query = (ObjectQuery<SignatureEnvelopeDocument>)this._context.SignatureEnvelopeDocuments.Where(a => a.FinalDocumentMD5 == md5);
            query.MergeOption = MergeOption.OverwriteChanges;
            return query.Include("SignatureEnvelope").FirstOrDefault();
        }
    }
}
