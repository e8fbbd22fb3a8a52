/*
 * A document signed from a template document, tied to a job by JobGuid and to a stored document by
 * DocumentId, with a status, the MD5 of its final file and its fields.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A document signed through a template.
    /// </summary>
    public class SignatureSignDocument
    {
        public SignatureSignDocument()
        {
            // Starts empty, so fields can be added to a new signed document before saving.
            this.SignatureSignDocumentFields = new HashSet<SignatureSignDocumentField>();
        }

        public decimal Id { get; set; }
        public int StatusId { get; set; }
        public string JobGuid { get; set; }
        public decimal DocumentId { get; set; }
        public string FinalDocumentMD5 { get; set; }

        public virtual ICollection<SignatureSignDocumentField> SignatureSignDocumentFields { get; set; }
        public virtual SignatureTemplateDocument SignatureTemplateDocument { get; set; }
    }
}
