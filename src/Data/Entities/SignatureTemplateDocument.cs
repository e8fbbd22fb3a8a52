/*
 * A document of a template, with the MD5 hash of its original file, holding the template fields
 * placed on it.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A document of a template.
    /// </summary>
    public class SignatureTemplateDocument
    {
        public SignatureTemplateDocument()
        {
            // Starts empty, so fields can be added to a new template document before it is stored.
            this.SignatureTemplateFields = new HashSet<SignatureTemplateField>();
        }

        public decimal Id { get; set; }
        public string OriginalDocumentMD5 { get; set; }

        public virtual SignatureTemplate SignatureTemplate { get; set; }
        public virtual ICollection<SignatureTemplateField> SignatureTemplateFields { get; set; }
    }
}
