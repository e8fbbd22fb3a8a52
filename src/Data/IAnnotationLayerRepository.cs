/*
 * Repository lookup returning a single annotation layer for a session id.
 */
namespace Groupdocs.Data
{
    public interface IAnnotationLayerRepository : IRepository<AnnotationLayer>
    {
        AnnotationLayer GetAnnotationLayerbySessionid(long id);
    }
}
