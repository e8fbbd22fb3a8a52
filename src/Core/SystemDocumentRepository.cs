using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// System document repository methods
	/// </summary>
	public class SystemDocumentRepository : EntitiesRepository<SystemDocument>, ISystemDocumentRepository
	{
		/// <summary>
		/// Initializes a new instance of the SystemDocumentRepository class.
		/// </summary>
		/// <param name="context">Context to use.</param> 
		public SystemDocumentRepository(IWelletraDb context) : base(context)
		{
		}
	}
}
