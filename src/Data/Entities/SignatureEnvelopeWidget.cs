/*
 * A widget in an envelope, tied to its envelope and to one document widget, with two separate
 * collections of exports that point back to it.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A widget of an envelope.
    /// </summary>
    public class SignatureEnvelopeWidget
    {
        public SignatureEnvelopeWidget()
        {
            // Both export sets start empty and compare by reference, so adding the same export
            // object twice keeps a single entry.
            this.SignatureEnvelopeWidgetExports = new HashSet<SignatureEnvelopeWidgetExport>();
            this.SignatureDocumentWidgetsExports = new HashSet<SignatureDocumentWidgetsExport>();
        }

        public decimal Id { get; set; }

        public virtual SignatureEnvelope SignatureEnvelope { get; set; }
        public virtual SignatureDocumentWidget SignatureDocumentWidget { get; set; }
        public virtual ICollection<SignatureEnvelopeWidgetExport> SignatureEnvelopeWidgetExports { get; set; }
        public virtual ICollection<SignatureDocumentWidgetsExport> SignatureDocumentWidgetsExports { get; set; }
    }
}
