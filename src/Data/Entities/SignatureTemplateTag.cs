using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A tag of a template.
    /// </summary>
    public class SignatureTemplateTag
    {
        public decimal Id { get; set; }
        public string Name { get; set; }

        public virtual SignatureTemplate SignatureTemplate { get; set; }
    }
}
