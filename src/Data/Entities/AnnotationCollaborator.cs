using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A collaborator of an annotation session.
    /// </summary>
    public class AnnotationCollaborator
    {
        public long Id { get; set; }
        public long SessionId { get; set; }
    }
}
