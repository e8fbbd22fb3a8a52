using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A participant of a form.
    /// </summary>
    public class SignatureFormParticipant
    {
        /// <summary>
        /// A participant of a form, found by Guid and linked to its form by SignatureFormId and by
        /// reference, with a status, a contact and a set of participant documents.
        /// </summary>
        public SignatureFormParticipant()
        {
            // Starts empty, so a new participant holds no documents until they are added.
            this.SignatureFormParticipantDocuments = new HashSet<SignatureFormParticipantDocument>();
        }

        public decimal Id { get; set; }
        public string Guid { get; set; }
        public decimal SignatureFormId { get; set; }
        public int StatusId { get; set; }

        public virtual ICollection<SignatureFormParticipantDocument> SignatureFormParticipantDocuments { get; set; }
        public virtual SignatureContact Contact { get; set; }
        public virtual SignatureForm SignatureForm { get; set; }
    }
}
