using System;
using System.Linq;

using Groupdocs.Data;
using Groupdocs.Core.Exceptions;

namespace Groupdocs.Core
{
    /// <summary>
    /// Billing address repository
    /// </summary>
    public class BillingAddressRepository : EntitiesRepository<BillingAddress>, IBillingAddressRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BillingAddressRepository"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public BillingAddressRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets the user billing address.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <returns>Billing address</returns>
        public BillingAddress GetUserBillingAddress(Int64 userId)
        {
            try
            {
                // With no ordering, if a user has several addresses, which one is returned is not
                // defined; null when the user has none.
                return _objectSet
                    .Where(p => p.UserId == userId)
                    .FirstOrDefault();
            }
            catch (System.Data.DataException ex)
            {
                throw new GroupdocsCoreException("Unable to get user billing address", ex);
            }
        }
    }
}
