/*
 * Repository for envelope recipients: lookup by GUID, or distinct recipients per user GUID
 * filtered by envelope statuses.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureEnvelopeRecipientRepository : IRepository<SignatureEnvelopeRecipient>
	{
		SignatureEnvelopeRecipient GetByGuid(string guid);

		SignatureEnvelopeRecipient[] GetByUserGuidDistinct(string guid, params EnvelopeStatus[] statuses);		
	}
}
