using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A tag of an envelope.
    /// </summary>
    public class SignatureEnvelopeTag
    {
        public decimal Id { get; set; }
        public string Name { get; set; }

        public virtual SignatureEnvelope SignatureEnvelope { get; set; }
    }
}
