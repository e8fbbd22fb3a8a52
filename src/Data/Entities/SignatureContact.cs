/*
 * A contact that a user keeps for signing, found by Guid or Id and owned through UserId; Provider
 * is nullable, so it may be left unset.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A signature contact of a user.
    /// </summary>
    public class SignatureContact
    {
        public decimal Id { get; set; }
        public string Guid { get; set; }
        public long UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public Nullable<int> Provider { get; set; }
    }
}
