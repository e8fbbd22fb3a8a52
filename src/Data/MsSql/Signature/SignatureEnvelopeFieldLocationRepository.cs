namespace Groupdocs.Data.MsSql.Signature
{
    using System;
    using System.Linq;

    using Groupdocs.Data.Signature;
    using Groupdocs.Logging;

    /// <summary> Envelope field location entity repository for SQL database. </summary>
    public class SignatureEnvelopeFieldLocationRepository : EntitiesRepository<SignatureEnvelopeFieldLocation>, IRepository<SignatureEnvelopeFieldLocation>, ISignatureEnvelopeFieldLocationRepository
    {
        /// <summary> Initializes a new instance of the <see cref="SignatureEnvelopeFieldLocationRepository" /> class. </summary>
        /// <param name="context">Database context.</param>
        public SignatureEnvelopeFieldLocationRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>Get envelope locations by envelope guid, with additional filtration by documentGuid and recipientGuid parameters. </summary>
        /// <param name="envelopeGuid">The envelope Guid.</param>
        /// <param name="documentGuid">The document Guid.</param>
        /// <param name="recipientGuid">The recipient Guid.</param>
        /// <returns>Array of locations or null if errors occured.</returns>
        public SignatureEnvelopeFieldLocation[] GetEnvelopeLocations(string envelopeGuid, string documentGuid, string recipientGuid)
        {
            try
            {
                // The envelope guid filter always applies. The other two guids only narrow the
                // result.
                var locations = this._context.SignatureEnvelopeFieldLocations.Where(a => a.SignatureEnvelopeField.SignatureEnvelope.Guid == envelopeGuid);
                // A null, empty or whitespace document guid means documents of every kind are
                // kept.
                if (!string.IsNullOrWhiteSpace(documentGuid))
                {
                    locations = locations.Where(d => d.EnvelopeDocumentGuid == documentGuid);
                }

                // A null, empty or whitespace recipient guid means fields of all recipients are
                // kept.
                if (!string.IsNullOrWhiteSpace(recipientGuid))
                {
                    locations = locations.Where(d => d.SignatureEnvelopeField.SignatureEnvelopeRecipient.Guid == recipientGuid);
                }

                // The query runs here, inside the try, so database errors end in the catch below.
                return locations.ToArray();
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Cannot get locations by document and recipient guids [documentGuid:{0}] [recipientGuid:{1}]", documentGuid, recipientGuid), ex);
                // Null signals an error. A successful query with no matches gives an empty array.
                return null;
            }
        }
    }
}
