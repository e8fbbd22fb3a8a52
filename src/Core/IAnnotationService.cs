using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IAnnotationService
    {
        bool AddAnnotation(Annotation item);

        bool RemoveAnnotation(Annotation item);

        bool UpdateAnnotation(Annotation item);

        Annotation GetAnnotation(long id);

        /// <summary>
        /// Overload of the lookup above, keyed by string guid instead of numeric id.
        /// </summary>
        Annotation GetAnnotation(string guid);

        /// <summary>
        /// pageNumber defaults to null. C# compiles default values into calling code, so changing a
        /// default requires recompiling the callers.
        /// </summary>
        Annotation[] GetSessionAnnotations(long sessionId, int? pageNumber = null);

        /// <summary>
        /// Gets the layer annotations.
        /// </summary>
        /// <param name="layerId">The layer identifier.</param>
        /// <param name="pageNumber">The page number.</param>
        Annotation[] GetLayerAnnotations(long layerId, int? pageNumber = null);

        /// <summary>
        /// Removes the layer annotations.
        /// </summary>
        /// <param name="layerId">The layer identifier.</param>
        void RemoveLayerAnnotations(long layerId);
    }
}
