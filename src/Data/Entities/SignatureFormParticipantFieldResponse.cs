using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A field response of a participant document.
    /// </summary>
    public class SignatureFormParticipantFieldResponse
    {
        public decimal Id { get; set; }
    }
}
