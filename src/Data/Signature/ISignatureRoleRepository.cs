/*
 * Repository contract for signature roles, adding lookup by guid and a role listing.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureRoleRepository : IRepository<SignatureRole>
    {
        SignatureRole Get(string guid);

        SignatureRole[] GetRoles();
    }
}
