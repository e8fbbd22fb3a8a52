/*
 * A field of a template, tied to its template and to one template document, and placed at any
 * number of locations.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A field of a template.
    /// </summary>
    public class SignatureTemplateField
    {
        public SignatureTemplateField()
        {
            // Starts empty, so locations can be added to a new field before it is stored.
            this.SignatureTemplateFieldLocations = new HashSet<SignatureTemplateFieldLocation>();
        }

        public decimal Id { get; set; }

        public virtual ICollection<SignatureTemplateFieldLocation> SignatureTemplateFieldLocations { get; set; }
        public virtual SignatureTemplate SignatureTemplate { get; set; }
        public virtual SignatureTemplateDocument SignatureTemplateDocument { get; set; }
    }
}
