/*
 * A signature form owned by a user, known by Guid and by both UserId and UserGuid, with a name, a
 * short StatusId and a creation time. It holds its participants, documents, tags, audit log
 * entries, API log entries and fields as collections, and refers to one envelope.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A signature form.
    /// </summary>
    public class SignatureForm
    {
        public SignatureForm()
        {
            // Every collection starts as an empty HashSet, so a new form can gather participants,
            // documents and fields before it is saved without null checks.
            this.SignatureFormParticipants = new HashSet<SignatureFormParticipant>();
            this.SignatureFormDocuments = new HashSet<SignatureFormDocument>();
            this.SignatureFormTags = new HashSet<SignatureFormTag>();
            this.Logs = new HashSet<SignatureFormAuditLog>();
            this.ApiLogs = new HashSet<SignatureFormApiLog>();
            this.FormFields = new HashSet<SignatureFormField>();
        }

        public decimal Id { get; set; }
        public string Guid { get; set; }
        public long UserId { get; set; }
        public string UserGuid { get; set; }
        public string Name { get; set; }
        public System.DateTime CreatedDateTime { get; set; }
        public short StatusId { get; set; }

        public virtual ICollection<SignatureFormParticipant> SignatureFormParticipants { get; set; }
        public virtual ICollection<SignatureFormDocument> SignatureFormDocuments { get; set; }
        public virtual ICollection<SignatureFormTag> SignatureFormTags { get; set; }
        public virtual ICollection<SignatureFormAuditLog> Logs { get; set; }
        public virtual ICollection<SignatureFormApiLog> ApiLogs { get; set; }
        public virtual ICollection<SignatureFormField> FormFields { get; set; }
        /// <summary>
        /// Unlike the collections, this reference is not set by the constructor, so it is null on a
        /// new form until assigned.
        /// </summary>
        public virtual SignatureEnvelope SignatureEnvelope { get; set; }
    }
}
