/*
 * Reply entity with long keys for itself and its annotation; ParentReplyId is nullable and of the
 * same type, so it can refer to another reply.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A reply to an annotation.
    /// </summary>
    public class AnnotationReply
    {
        public long Id { get; set; }
        public string Guid { get; set; }
        public long AnnotationId { get; set; }
        public System.DateTime RepliedOn { get; set; }
        public Nullable<long> ParentReplyId { get; set; }
    }
}
