/*
 * A user of an account, linked by AccountId, with a Guid, a user name, names and a nullable signup
 * date. IsPrimary and Status are nullable, so a user may carry neither. The user holds its roles,
 * document views and jobs as collections.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A user of an account.
    /// </summary>
    public class User
    {
        public User()
        {
            // All three collections start empty, so roles, views and jobs can be added to a new
            // user without null checks.
            this.Roles = new HashSet<Role>();
            this.DocumentViews = new HashSet<DocumentView>();
            this.Jobs = new HashSet<Job>();
        }

        public long Id { get; set; }
        public string Guid { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Nullable<System.DateTime> SignupDate { get; set; }
        public decimal AccountId { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
        public Nullable<byte> Status { get; set; }
        /// <summary>
        /// Both tokens are plain strings and may be null.
        /// </summary>
        public string PswdResetToken { get; set; }
        public string VerificationToken { get; set; }

        public virtual ICollection<Role> Roles { get; set; }
        public virtual ICollection<DocumentView> DocumentViews { get; set; }
        public virtual ICollection<Job> Jobs { get; set; }
    }
}
