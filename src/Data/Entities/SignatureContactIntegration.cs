using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A contact provider linked to a user.
    /// </summary>
    public class SignatureContactIntegration
    {
        public decimal Id { get; set; }
        public long UserId { get; set; }
        public int Provider { get; set; }
    }
}
