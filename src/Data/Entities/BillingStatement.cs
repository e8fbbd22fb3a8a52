using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A billing statement.
    /// </summary>
    public class BillingStatement
    {
        public decimal Id { get; set; }
    }
}
