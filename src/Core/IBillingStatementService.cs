/*
 * Declares a service returning billing statements as an array, with the same signature as the
 * repository call.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IBillingStatementService
    {
        BillingStatement[] GetBillingStatements();
    }

}
