using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// The status of an envelope document.
    /// </summary>
    public class DocumentStatus
    {
        public decimal Id { get; set; }
    }
}
