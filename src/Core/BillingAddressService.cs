namespace Groupdocs.Core
{
    using Groupdocs.Auxiliary;
    using Groupdocs.Data;

    /// <summary>
    /// Billing address service.
    /// </summary>
    public class BillingAddressService : ServiceBase<IBillingAddressRepository>, IBillingAddressService
    {
        /// <summary>
        /// Initializes an instance of the <see cref="BillingAddressService"/> class.
        /// </summary>
        /// <param name="repository">Billing address repository.</param>
        public BillingAddressService(IBillingAddressRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Adds a new billing address.
        /// </summary>
        /// <param name="item">Billing address item.</param>
        /// <returns>True, if addition succeeds. False otherwise.</returns>
        public bool AddBillingAddress(BillingAddress item)
        {
            // A null item is rejected here, before the repository is ever reached.
            Throw.IfNull(item, "item");
            // The repository's boolean is returned as is; this layer adds no handling of its own.
            return _repository.Add(item);
        }

        /// <summary>
        /// Removes billing address.
        /// </summary>
        /// <param name="item">Billing address item.</param>
        /// <returns>True, if removal succeeds. False otherwise.</returns>
        public bool RemoveBillingAddress(BillingAddress item)
        {
            // As when adding, null is refused before the repository call.
            Throw.IfNull(item, "item");
            return _repository.Remove(item);
        }

        /// <summary>
        /// Updates billing address.
        /// </summary>
        /// <param name="item">Billing address item.</param>
        /// <returns>True, if update succeeds. False otherwise.</returns>
        public bool UpdateBillingAddress(BillingAddress item)
        {
            Throw.IfNull(item, "item");
            return _repository.Update(item);
        }

        /// <summary>
        /// Returns billing address by specified id.
        /// </summary>
        /// <param name="id">Billing address id.</param>
        /// <returns>Billing address item.</returns>
        public BillingAddress GetBillingAddress(decimal id)
        {
            // Ids of zero or below, such as 0 or -3, are rejected, so 1 is the smallest id that
            // reaches the repository.
            Throw.IfNotGreater(id, 0, "id");
            return _repository.Get(id);
        }

        /// <summary>
        /// Returns user billing address.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <returns>Billing address.</returns>
        public BillingAddress GetUserBillingAddress(long userId)
        {
            // The same lower bound applies to the user id: it must be at least 1.
            Throw.IfNotGreater(userId, 0, "userId");
            return _repository.GetUserBillingAddress(userId);
        }
    }
}
