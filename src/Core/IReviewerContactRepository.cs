/*
 * Extends the generic reviewer contact repository with a query for the contacts tied to one user
 * id.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IReviewerContactRepository : Groupdocs.Data.IRepository<ReviewerContact>
    {
        ReviewerContact[] GetReviewerContacts(long userId);
    }
}
