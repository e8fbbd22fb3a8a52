namespace Groupdocs.Core
{
    using System.Data;
    using System.Linq;
    using Groupdocs.Data;
    using Groupdocs.Core.Exceptions;

    /// <summary>
    /// Billing statement repository.
    /// </summary>
    public class BillingStatementRepository : EntitiesRepository<BillingStatement>, IBillingStatementRepository
    {
        /// <summary>
        /// Initializes an instance of the <see cref="BillingStatementRepository"/> class.
        /// </summary>
        /// <param name="context">Data context.</param>
        public BillingStatementRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Returns all billing statements.
        /// </summary>
        /// <returns>Billing statement collection.</returns>
        public BillingStatement[] GetBillingStatements()
        {
            try
            {
                // ToArray runs the query inside the try, so database failures are caught and
                // wrapped here. The whole table is loaded into memory.
                return _objectSet.ToArray();
            }
            catch (DataException dataException)
            {
                // Only DataException and its subclasses are wrapped; the original stays as the
                // inner exception.
                throw new GroupdocsCoreException(Resources.Error.GetOrSetEntityFrameworkDataException, dataException);
            }
        }
    }
}
