using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An export page.
    /// </summary>
    public class SignatureExportPage
    {
        public decimal Id { get; set; }
    }
}
