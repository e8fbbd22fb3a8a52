/*
 * Repository contract for signature template tags, adding a string listing for a user id.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureTemplateTagRepository : IRepository<SignatureTemplateTag>
    {
        string[] GetForUser(string userId);
    }
}
