/*
 * Repository for form documents: distinct ones per user GUID filtered by form statuses, or one by
 * GUID.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureFormDocumentRepository: IRepository<SignatureFormDocument>
    {
        SignatureFormDocument[] GetByUserGuidDistinct(string guid, params Groupdocs.Data.Signature.FormStatus[] statuses);
        SignatureFormDocument GetByGuid(string guid);
    }
}
