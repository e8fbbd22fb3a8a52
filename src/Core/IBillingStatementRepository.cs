/*
 * Extends the generic billing statement repository with a parameterless call returning statements
 * as an array.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
        public interface IBillingStatementRepository : Groupdocs.Data.IRepository<BillingStatement>
        {
            BillingStatement[] GetBillingStatements();
        }

}
