/*
 * Share link between a document, by decimal key, and a user, by long key, with the assignment time
 * and optional status and access bytes.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A document shared with a user.
    /// </summary>
    public class DocumentUser
    {
        public decimal Id { get; set; }
        public decimal DocumentId { get; set; }
        public long UserId { get; set; }
        public System.DateTime AssignedDate { get; set; }
        public Nullable<byte> Status { get; set; }
        public Nullable<byte> Access { get; set; }
    }
}
