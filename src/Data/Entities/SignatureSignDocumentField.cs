using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A field of a signed document.
    /// </summary>
    public class SignatureSignDocumentField
    {
        public decimal Id { get; set; }

        public virtual SignatureSignDocument SignatureSignDocument { get; set; }
        public virtual SignatureTemplateField SignatureTemplateField { get; set; }
    }
}
