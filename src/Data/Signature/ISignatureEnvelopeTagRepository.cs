/*
 * Repository query returning tag strings for a string user id and envelope statuses.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureEnvelopeTagRepository: IRepository<SignatureEnvelopeTag>
    {
        string[] GetForUser(string userId, params Groupdocs.Data.Signature.EnvelopeStatus[] statuses);
    }
}
