/*
 * Declares the contract for adding, removing, updating and fetching annotation replies, with each
 * reply reachable by a numeric id or a guid string; mutating calls report their outcome as a bool.
 */
using Groupdocs.Data;
using System;

namespace Groupdocs.Core
{
    public interface IAnnotationReplyService
    {
        bool AddAnnotationReply(AnnotationReply item);

        bool RemoveAnnotationReply(AnnotationReply item);

        bool UpdateAnnotationReply(AnnotationReply item);

        AnnotationReply GetAnnotationReply(long id);

        AnnotationReply GetAnnotationReply(string guid);

        /// <summary>
        /// The time argument is nullable, so callers may pass null instead of a time.
        /// </summary>
        AnnotationReply[] GetAnnotationReplies(long annotationId, DateTime? after);

        /// <summary>Deletes reply and all child replies.</summary>
        /// <param name="replyId">Identifier of the reply.</param>
        bool DeleteReplyAndChildReplies(long replyId);
    }
}
