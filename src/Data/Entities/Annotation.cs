/*
 * Annotation entity keyed by a long, with a guid, the long key of its session and, when set, the
 * key of its layer.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An annotation of a document.
    /// </summary>
    public class Annotation
    {
        public long Id { get; set; }
        public string Guid { get; set; }
        public long SessionId { get; set; }
        public Nullable<long> LayerId { get; set; }
        public Nullable<int> PageNumber { get; set; }
    }
}
