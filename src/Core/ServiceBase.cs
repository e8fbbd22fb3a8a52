using Groupdocs.Auxiliary;

namespace Groupdocs.Core
{
    /// <summary>
    /// Service base class
    /// </summary>
    /// <typeparam name="TRepository">corresponding repository</typeparam>
    public class ServiceBase<TRepository>
    {
        /// <summary>
        /// Repository object
        /// </summary>
	    protected TRepository _repository;

        /// <summary>
        /// Initializes a new instance of the ServiceBase class 
        /// </summary>
        /// <param name="repository">repository object</param>
	    public ServiceBase(TRepository repository) 
        {
            // Stored without a null check; every derived service calls the repository directly
            // through this field.
            _repository = repository;
	    }
    }
}
