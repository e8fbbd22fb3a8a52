namespace Groupdocs.Core
{
    using Groupdocs.Data;

    /// <summary>
    /// Billing statement service.
    /// </summary>
    public class BillingStatementService : ServiceBase<IBillingStatementRepository>, IBillingStatementService
    {
        /// <summary>
        /// Initializes an instance of the <see cref="BillingStatementService"/> class.
        /// </summary>
        /// <param name="repository">Billing statement repository.</param>
        public BillingStatementService(IBillingStatementRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Returns all billing statements.
        /// </summary>
        /// <returns>Billing statement collection.</returns>
        public BillingStatement[] GetBillingStatements()
        {
            // There is no input to check. Errors are whatever the injected repository throws, with
            // no wrapping of their own.
            return _repository.GetBillingStatements();
        }
    }
}
