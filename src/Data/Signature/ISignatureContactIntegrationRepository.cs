/*
 * Repository lookup of one contact integration for a user id and contact provider.
 */
namespace Groupdocs.Data.Signature
{
    using Groupdocs.Common;

    public interface ISignatureContactIntegrationRepository: IRepository<SignatureContactIntegration>
    {
        SignatureContactIntegration GetForUser(long userId, ContactProvider type);
    }
}
