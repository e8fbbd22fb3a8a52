using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A field of a document.
    /// </summary>
    public class SignatureDocumentField
    {
        public decimal Id { get; set; }
    }
}
