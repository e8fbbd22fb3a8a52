/*
 * Repository contract for form participant documents with no members beyond IRepository.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureFormParticipantDocumentRepository : IRepository<SignatureFormParticipantDocument>
    {
    }
}
