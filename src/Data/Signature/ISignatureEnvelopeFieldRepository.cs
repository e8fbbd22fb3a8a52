/*
 * Repository contract for envelope fields with no members beyond IRepository.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureEnvelopeFieldRepository : IRepository<SignatureEnvelopeField>
    {
    }
}
