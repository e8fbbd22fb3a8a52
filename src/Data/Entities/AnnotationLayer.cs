using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A layer of an annotation session.
    /// </summary>
    public class AnnotationLayer
    {
        public long Id { get; set; }
        public long SessionId { get; set; }
    }
}
