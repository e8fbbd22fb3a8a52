/*
 * A named role that links a set of users to a set of permissions, each side kept as a collection
 * on the role.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A role of users, holding permissions.
    /// </summary>
    public class Role
    {
        public Role()
        {
            // Both sets start empty, so members and permissions can be added to a new role without
            // a null check.
            this.Users = new HashSet<User>();
            this.Permissions = new HashSet<Permission>();
        }

        public decimal Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<User> Users { get; set; }
        public virtual ICollection<Permission> Permissions { get; set; }
    }
}
