using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// The permission bits of a user.
    /// </summary>
    public class UserPermission
    {
        public decimal Id { get; set; }
        public long UserId { get; set; }
        public Nullable<int> Permissions { get; set; }
    }
}
