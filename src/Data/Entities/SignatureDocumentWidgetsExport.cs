using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An export page of a document widget.
    /// </summary>
    public class SignatureDocumentWidgetsExport
    {
        public decimal Id { get; set; }

        public virtual SignatureEnvelopeWidget SignatureEnvelopeWidget { get; set; }
        public virtual SignatureExportPage SignatureExportPage { get; set; }
    }
}
