/*
 * Repository lookup of a single form field by its GUID string.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureFormFieldRepository: IRepository<SignatureFormField>
    {
	    SignatureFormField GetByGuid(string fieldId);
    }
}
