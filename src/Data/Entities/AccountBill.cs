using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A bill of an account.
    /// </summary>
    public class AccountBill
    {
        public decimal Id { get; set; }
    }
}
