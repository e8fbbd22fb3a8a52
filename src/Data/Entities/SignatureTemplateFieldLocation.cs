using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A location of a template field.
    /// </summary>
    public class SignatureTemplateFieldLocation
    {
        public decimal Id { get; set; }

        public virtual SignatureTemplateField SignatureTemplateField { get; set; }
    }
}
