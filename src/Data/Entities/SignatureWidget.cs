using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A signature widget.
    /// </summary>
    public class SignatureWidget
    {
        public decimal Id { get; set; }
    }
}
