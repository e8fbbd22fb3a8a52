/*
 * Repository contract for signature template field locations, with no members of its own.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureTemplateFieldLocationRepository : IRepository<SignatureTemplateFieldLocation>
    {
    }
}
