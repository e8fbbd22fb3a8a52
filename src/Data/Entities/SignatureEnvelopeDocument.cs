/*
 * Links a document to its envelope and its DocumentStatus, keeping the MD5 hash of the original
 * file and of the final file side by side.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A document of an envelope.
    /// </summary>
    public class SignatureEnvelopeDocument
    {
        public decimal Id { get; set; }
        public string OriginalDocumentMD5 { get; set; }
        public string FinalDocumentMD5 { get; set; }

        public virtual SignatureEnvelope SignatureEnvelope { get; set; }
        public virtual DocumentStatus DocumentStatus { get; set; }
    }
}
