/*
 * A named tag holding the set of documents it is attached to.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A tag of documents.
    /// </summary>
    public class Tag
    {
        public Tag()
        {
            // Starts empty, so a new tag has no documents.
            this.Documents = new HashSet<Document>();
        }

        public decimal Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<Document> Documents { get; set; }
    }
}
