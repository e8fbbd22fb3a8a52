using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// The billing address of a user.
    /// </summary>
    public class BillingAddress
    {
        public decimal Id { get; set; }
        public long UserId { get; set; }
    }
}
