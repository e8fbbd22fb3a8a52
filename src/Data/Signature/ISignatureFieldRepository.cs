/*
 * Repository lookups for signature fields by GUID, by user, or by integer field type.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureFieldRepository : IRepository<SignatureField>
    {
		SignatureField Get(string guid);
		SignatureField[] GetFields(User user);
		SignatureField GetByType(int fieldType);
	}
}
