using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An export of an envelope widget.
    /// </summary>
    public class SignatureEnvelopeWidgetExport
    {
        public decimal Id { get; set; }

        public virtual SignatureEnvelopeWidget SignatureEnvelopeWidget { get; set; }
    }
}
