/*
 * A document of a form participant, identified by the MD5 hash of its file and holding the
 * participant's field responses for it.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A document a form participant signed.
    /// </summary>
    public class SignatureFormParticipantDocument
    {
        public SignatureFormParticipantDocument()
        {
            // Starts empty, so responses can be added one by one as fields are answered.
            this.SignatureFormParticipantFieldResponses = new HashSet<SignatureFormParticipantFieldResponse>();
        }

        public decimal Id { get; set; }
        public string DocumentMd5 { get; set; }

        public virtual SignatureFormParticipant SignatureFormParticipant { get; set; }
        public virtual ICollection<SignatureFormParticipantFieldResponse> SignatureFormParticipantFieldResponses { get; set; }
    }
}
