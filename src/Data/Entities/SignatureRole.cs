using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A role of a signer.
    /// </summary>
    public class SignatureRole
    {
        public decimal Id { get; set; }
        public string Guid { get; set; }
        public string Name { get; set; }
    }
}
