/*
 * A named signature of a user, found by Guid and owned through UserId, whose stored data sits in
 * SignatureDataStorage.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A signature of a user.
    /// </summary>
    public class SignatureUserSignature
    {
        public decimal Id { get; set; }
        public long UserId { get; set; }
        public string Guid { get; set; }
        public string Name { get; set; }

        public virtual SignatureDataStorage SignatureDataStorage { get; set; }
    }
}
