using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A referring site and its version.
    /// </summary>
    public class Referer
    {
        public decimal Id { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
    }
}
