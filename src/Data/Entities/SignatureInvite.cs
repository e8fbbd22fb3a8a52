using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An invitation of a recipient.
    /// </summary>
    public class SignatureInvite
    {
        public decimal Id { get; set; }
    }
}
