/*
 * A signature envelope owned by a user, who is referred to both by UserId and by UserGuid. It has
 * a name, a short StatusId and a demo flag, and keeps three separate timestamps for creation,
 * update and status. It holds its recipients, documents, tags, widgets and fields as collections
 * that other entities point back into through their SignatureEnvelope reference.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A signature envelope.
    /// </summary>
    public class SignatureEnvelope
    {
        public SignatureEnvelope()
        {
            // Every collection starts as an empty HashSet, so a new envelope can take recipients,
            // documents and the rest at once; the sets compare by reference, so two distinct
            // objects with equal Id are both kept.
            this.SignatureEnvelopeRecipients = new HashSet<SignatureEnvelopeRecipient>();
            this.SignatureEnvelopeDocuments = new HashSet<SignatureEnvelopeDocument>();
            this.SignatureEnvelopeTags = new HashSet<SignatureEnvelopeTag>();
            this.SignatureEnvelopeWidgets = new HashSet<SignatureEnvelopeWidget>();
            this.SignatureEnvelopeFields = new HashSet<SignatureEnvelopeField>();
        }

        public decimal Id { get; set; }
        public string Guid { get; set; }
        public long UserId { get; set; }
        public string UserGuid { get; set; }
        public string Name { get; set; }
        public short StatusId { get; set; }
        public System.DateTime CreatedDateTime { get; set; }
        public System.DateTime UpdatedDateTime { get; set; }
        /// <summary>
        /// StatusDateTime is kept apart from UpdatedDateTime, so a status change and any other
        /// update each have their own time.
        /// </summary>
        public System.DateTime StatusDateTime { get; set; }
        public bool IsDemo { get; set; }
        public decimal ExpireTime { get; set; }
        public decimal StepExpireTime { get; set; }
        public decimal ReminderTime { get; set; }

        public virtual ICollection<SignatureEnvelopeRecipient> SignatureEnvelopeRecipients { get; set; }
        public virtual ICollection<SignatureEnvelopeDocument> SignatureEnvelopeDocuments { get; set; }
        public virtual ICollection<SignatureEnvelopeTag> SignatureEnvelopeTags { get; set; }
        public virtual ICollection<SignatureEnvelopeWidget> SignatureEnvelopeWidgets { get; set; }
        public virtual ICollection<SignatureEnvelopeField> SignatureEnvelopeFields { get; set; }
    }
}
