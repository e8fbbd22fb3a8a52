using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A token by which an outside identity signs a user in.
    /// </summary>
    public class AuthenticationToken
    {
        public decimal Id { get; set; }
        public long UserId { get; set; }
        public string ClaimedIdentifier { get; set; }
        public System.DateTime LastUsed { get; set; }
    }
}
