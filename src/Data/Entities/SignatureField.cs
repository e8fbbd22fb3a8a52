/*
 * A field type, flagged as a system one by IsSystem, with a nullable UserId for a user it belongs
 * to and an integer FieldType.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A signature field type.
    /// </summary>
    public class SignatureField
    {
        public decimal Id { get; set; }
        public string Guid { get; set; }
        public bool IsSystem { get; set; }
        public Nullable<long> UserId { get; set; }
        public int FieldType { get; set; }
    }
}
