using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An audit log entry of an envelope.
    /// </summary>
    public class SignatureEnvelopeAuditLog
    {
        public decimal Id { get; set; }
        public decimal EnvelopeId { get; set; }
        public System.DateTime Date { get; set; }
        public string Guid { get; set; }
    }
}
