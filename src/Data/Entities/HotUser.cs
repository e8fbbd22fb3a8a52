using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A user of high recent activity.
    /// </summary>
    public class HotUser
    {
        public decimal Id { get; set; }
    }
}
