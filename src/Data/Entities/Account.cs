using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An account; its users share one subscription plan and balance.
    /// </summary>
    public class Account
    {
        public decimal Id { get; set; }
        public Nullable<System.DateTime> LastAccessedOn { get; set; }
        public decimal SubscriptionPlanId { get; set; }
        public Nullable<byte> Status { get; set; }
        public Nullable<decimal> AccountBalanceId { get; set; }
    }
}
