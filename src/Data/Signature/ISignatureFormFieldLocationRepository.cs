/*
 * Repository contract for form field locations: an array by document id and an array chosen by
 * form, document and participant guid strings.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureFormFieldLocationRepository : IRepository<SignatureFormFieldLocation>
    {
        SignatureFormFieldLocation[] GetByDocumentId(decimal documentId);

        SignatureFormFieldLocation[] GetFormLocations(string formGuid, string documentGuid, string participantGuid);
    }
}
