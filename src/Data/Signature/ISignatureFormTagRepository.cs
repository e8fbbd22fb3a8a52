/*
 * Repository contract for form tags: string tags for a user id, given any number of form statuses.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureFormTagRepository : IRepository<SignatureFormTag>
    {
        string[] GetForUser(string userId, params FormStatus[] statuses);
    }
}
