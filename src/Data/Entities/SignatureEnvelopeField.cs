/*
 * A field of an envelope, tied both to its envelope and to one recipient, and placed at any number
 * of locations.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A field of an envelope.
    /// </summary>
    public class SignatureEnvelopeField
    {
        public SignatureEnvelopeField()
        {
            // Starts empty, so locations can be added to a new field before it is stored.
            this.SignatureEnvelopeFieldLocations = new HashSet<SignatureEnvelopeFieldLocation>();
        }

        public decimal Id { get; set; }

        public virtual ICollection<SignatureEnvelopeFieldLocation> SignatureEnvelopeFieldLocations { get; set; }
        public virtual SignatureEnvelope SignatureEnvelope { get; set; }
        public virtual SignatureEnvelopeRecipient SignatureEnvelopeRecipient { get; set; }
    }
}
