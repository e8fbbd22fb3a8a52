/*
 * Repository contract for signature template documents, adding a distinct listing by user guid.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureTemplateDocumentRepository : IRepository<SignatureTemplateDocument>
    {
        SignatureTemplateDocument[] GetByUserGuidDistinct(string guid);
    }
}
