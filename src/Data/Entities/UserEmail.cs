/*
 * Holds one e-mail address of a user with an optional primary flag; the constructor gives every
 * new instance an empty, non-null Jobs collection to add to.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An e-mail address of a user.
    /// </summary>
    public class UserEmail
    {
        public UserEmail()
        {
            this.Jobs = new HashSet<Job>();
        }

        public decimal Id { get; set; }
        public long UserId { get; set; }
        public string Address { get; set; }
        public Nullable<bool> IsPrimary { get; set; }

        public virtual ICollection<Job> Jobs { get; set; }
    }
}
