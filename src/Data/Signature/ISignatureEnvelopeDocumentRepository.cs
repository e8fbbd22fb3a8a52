/*
 * Repository queries for envelope documents: distinct ones per user GUID filtered by envelope
 * statuses, or one by final MD5.
 */
namespace Groupdocs.Data.Signature
{
	public interface ISignatureEnvelopeDocumentRepository : IRepository<SignatureEnvelopeDocument>
	{
        SignatureEnvelopeDocument[] GetByUserGuidDistinct(string guid, params EnvelopeStatus[] statuses);		

		SignatureEnvelopeDocument GetByFinalMd5(string md5);
	}
}
