/*
 * A recipient of an envelope, with an email, a nullable UserId, a position in Order, a status and
 * its time; NotificationDateTime stays null until one is stored.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A recipient of an envelope.
    /// </summary>
    public class SignatureEnvelopeRecipient
    {
        public decimal Id { get; set; }
        public string Guid { get; set; }
        public Nullable<long> UserId { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// A short, so the order cannot go above 32767.
        /// </summary>
        public short Order { get; set; }
        public int StatusId { get; set; }
        public System.DateTime StatusDateTime { get; set; }
        public Nullable<System.DateTime> NotificationDateTime { get; set; }

        public virtual SignatureEnvelope SignatureEnvelope { get; set; }
        public virtual SignatureInvite SignatureInvite { get; set; }
    }
}
