/*
 * Repository contract for signature template fields, with no members of its own.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureTemplateFieldRepository : IRepository<SignatureTemplateField>
    {
    }
}
