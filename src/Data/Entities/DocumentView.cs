using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A view of a document by a user.
    /// </summary>
    public class DocumentView
    {
        public decimal Id { get; set; }
        public decimal DocumentId { get; set; }
        public long UserId { get; set; }
        public System.DateTime ViewedOn { get; set; }
        public string Guid { get; set; }

        public virtual User User { get; set; }
    }
}
