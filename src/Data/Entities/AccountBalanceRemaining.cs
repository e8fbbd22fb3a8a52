using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// What remains of a balance.
    /// </summary>
    public class AccountBalanceRemaining
    {
        public decimal Id { get; set; }
    }
}
