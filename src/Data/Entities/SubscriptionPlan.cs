using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A subscription plan; Description holds "Family : name".
    /// </summary>
    public class SubscriptionPlan
    {
        public decimal Id { get; set; }
        public Nullable<double> Price { get; set; }
        public string Description { get; set; }
        public string ReferenceId { get; set; }
    }
}
