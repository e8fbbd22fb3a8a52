using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A location of an envelope field.
    /// </summary>
    public class SignatureEnvelopeFieldLocation
    {
        public decimal Id { get; set; }
        public string EnvelopeDocumentGuid { get; set; }

        public virtual SignatureEnvelopeField SignatureEnvelopeField { get; set; }
    }
}
