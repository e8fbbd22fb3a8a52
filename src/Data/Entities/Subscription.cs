/*
 * A subscription with a description and a flag telling whether it is on trial.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A subscription.
    /// </summary>
    public class Subscription
    {
        public decimal Id { get; set; }
        public string Description { get; set; }
        public bool IsOnTrial { get; set; }
    }
}
