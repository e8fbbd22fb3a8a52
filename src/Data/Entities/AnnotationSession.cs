using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An annotation session of a document.
    /// </summary>
    public class AnnotationSession
    {
        public long Id { get; set; }
        public decimal DocumentId { get; set; }
    }
}
