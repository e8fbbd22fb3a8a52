using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A document of the system.
    /// </summary>
    public class SystemDocument
    {
        public decimal Id { get; set; }
    }
}
