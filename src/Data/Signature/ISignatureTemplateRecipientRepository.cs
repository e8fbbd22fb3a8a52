/*
 * Repository contract for signature template recipients, adding lookup by guid and a distinct
 * listing by user guid.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureTemplateRecipientRepository : IRepository<SignatureTemplateRecipient>
    {
        SignatureTemplateRecipient GetByGuid(string guid);

        SignatureTemplateRecipient[] GetByUserGuidDistinct(string guid);
    }
}
