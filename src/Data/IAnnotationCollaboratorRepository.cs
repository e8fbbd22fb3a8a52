/*
 * Repository lookup returning all collaborators attached to an annotation session id.
 */
namespace Groupdocs.Data
{
	public interface IAnnotationCollaboratorRepository: IRepository<AnnotationCollaborator>
    {
        AnnotationCollaborator[] GetSessionCollaborators(long sessionId);
    }
}
