using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A widget of a document.
    /// </summary>
    public class SignatureDocumentWidget
    {
        public decimal Id { get; set; }

        public virtual SignatureWidget SignatureWidget { get; set; }
    }
}
