/*
 * Declares the contract for managing annotation sessions, which can be fetched by their long id or
 * by a decimal document id.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IAnnotationSessionService
    {
        bool AddAnnotationSession(AnnotationSession item);

        bool RemoveAnnotationSession(AnnotationSession item);

        bool UpdateAnnotationSession(AnnotationSession item);

        AnnotationSession GetAnnotationSession(long id);

        AnnotationSession GetDocumentSession(decimal documentId);
    }
}
