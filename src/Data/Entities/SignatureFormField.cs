/*
 * A field of a form, linked to the form both by FormId and by reference and, when the nullable
 * ParticipantId is set, to one participant.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A field of a form.
    /// </summary>
    public class SignatureFormField
    {
        public SignatureFormField()
        {
            // The answer items start as an empty set, so a new field has no answers until they are
            // added.
            this.SignatureFormAnswerItems = new HashSet<SignatureFormAnswerItem>();
        }

        public decimal Id { get; set; }
        public string Guid { get; set; }
        public decimal FormId { get; set; }
        public Nullable<decimal> ParticipantId { get; set; }

        public virtual SignatureFormParticipant SignatureFormParticipant { get; set; }
        public virtual SignatureForm SignatureForm { get; set; }
        public virtual ICollection<SignatureFormAnswerItem> SignatureFormAnswerItems { get; set; }
    }
}
