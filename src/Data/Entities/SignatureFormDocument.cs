/*
 * A document of a form, with a Guid and the MD5 hash of its original file, holding a set of the
 * form's fields.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A document of a form.
    /// </summary>
    public class SignatureFormDocument
    {
        public SignatureFormDocument()
        {
            // Starts empty, so fields can be added to a new document straight away.
            this.SignatureFormFields = new HashSet<SignatureFormField>();
        }

        public decimal Id { get; set; }
        public string Guid { get; set; }
        public string OriginalDocumentMD5 { get; set; }

        public virtual SignatureForm SignatureForm { get; set; }
        public virtual ICollection<SignatureFormField> SignatureFormFields { get; set; }
    }
}
