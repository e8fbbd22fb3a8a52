using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A predefined list of values of a user.
    /// </summary>
    public class SignaturePredefinedList
    {
        public decimal Id { get; set; }
        public string Guid { get; set; }
        public long UserId { get; set; }

        public virtual User User { get; set; }
    }
}
