using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// Statistics of the system.
    /// </summary>
    public class SystemStatistics
    {
        public decimal Id { get; set; }
    }
}
