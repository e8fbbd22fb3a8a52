/*
 * A signature template owned by a user, known by Guid and by both UserId and UserGuid. It holds
 * recipients, documents, tags and fields as collections, and the template documents and fields
 * point back to it through their SignatureTemplate reference.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A signature template.
    /// </summary>
    public class SignatureTemplate
    {
        public SignatureTemplate()
        {
            // Every collection starts as an empty HashSet, so a new template can be filled without
            // null checks.
            this.SignatureTemplateRecipients = new HashSet<SignatureTemplateRecipient>();
            this.SignatureTemplateDocuments = new HashSet<SignatureTemplateDocument>();
            this.SignatureTemplateTags = new HashSet<SignatureTemplateTag>();
            this.SignatureFields = new HashSet<SignatureTemplateField>();
        }

        public decimal Id { get; set; }
        public string Guid { get; set; }
        public long UserId { get; set; }
        public string UserGuid { get; set; }
        public string Name { get; set; }

        public virtual ICollection<SignatureTemplateRecipient> SignatureTemplateRecipients { get; set; }
        public virtual ICollection<SignatureTemplateDocument> SignatureTemplateDocuments { get; set; }
        public virtual ICollection<SignatureTemplateTag> SignatureTemplateTags { get; set; }
        /// <summary>
        /// Holds SignatureTemplateField entries despite its shorter name.
        /// </summary>
        public virtual ICollection<SignatureTemplateField> SignatureFields { get; set; }
    }
}
