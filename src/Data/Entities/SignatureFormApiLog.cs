using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An API log entry of a form.
    /// </summary>
    public class SignatureFormApiLog
    {
        public decimal Id { get; set; }
    }
}
