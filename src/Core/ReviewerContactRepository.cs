/*
 * Reads ReviewerContact records from the database context given to the constructor by filtering
 * the inherited entity set on the owning user.
 */
using System.Linq;
using System.Data.Entity.Core.Objects;
using Groupdocs.Auxiliary;
using Groupdocs.Data;
using Groupdocs.Core.Exceptions;
using System.Data;

namespace Groupdocs.Core
{
    /// <summary>
    /// Repository for ReviewerContact entities
    /// </summary>
    public class ReviewerContactRepository: EntitiesRepository<ReviewerContact>, IReviewerContactRepository
    {
        public ReviewerContactRepository(IWelletraDb context) : base(context) { }

        public ReviewerContact[] GetReviewerContacts(long userId)
        {
            // Every contact whose UserId equals userId is returned as an array, which is empty
            // when none match.
            return _objectSet.Where(r => r.UserId == userId).ToArray();
        }
    }
}
