/*
 * Repository contract for predefined lists: an array for a user guid and a single lookup by guid.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignaturePredefinedListRepository : IRepository<SignaturePredefinedList>
    {
        SignaturePredefinedList[] GetForUser(string userGuid);

        SignaturePredefinedList GetByGuid(string guid);
    }
}
