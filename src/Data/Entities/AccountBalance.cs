using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// The balance of an account.
    /// </summary>
    public class AccountBalance
    {
        public decimal Id { get; set; }
    }
}
