/*
 * An item of a subscription plan tied by SubscriptionPlanId, with nullable MinValue, MaxValue and
 * ExtraPrice, so any of the three may be missing.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An item of a subscription plan.
    /// </summary>
    public class SubscriptionItem
    {
        public decimal Id { get; set; }
        public decimal SubscriptionPlanId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<decimal> MaxValue { get; set; }
        public Nullable<decimal> MinValue { get; set; }
        public Nullable<decimal> ExtraPrice { get; set; }
    }
}
