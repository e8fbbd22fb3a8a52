using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A tag of a form.
    /// </summary>
    public class SignatureFormTag
    {
        public decimal Id { get; set; }
        public string Name { get; set; }

        public virtual SignatureForm SignatureForm { get; set; }
    }
}
