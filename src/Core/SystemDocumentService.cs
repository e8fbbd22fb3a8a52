using Groupdocs.Auxiliary;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Service to manipulate system documents.
	/// </summary>
	public class SystemDocumentService : ServiceBase<ISystemDocumentRepository>, ISystemDocumentService
	{
		/// <summary>
		/// Initializes a new instance of the SystemDocumentService.
		/// </summary>
		/// <param name="repository">Repository to use.</param> 
		public SystemDocumentService(ISystemDocumentRepository repository)
			: base(repository)
		{
		}

		public bool AddSystemDocument(SystemDocument item)
		{
			// Guard: a null item is refused before it reaches the repository.
			Throw.IfNull(item, "item");

			return _repository.Add(item);
		}

		public bool RemoveSystemDocument(SystemDocument item)
		{
			Throw.IfNull(item, "item");

			return _repository.Remove(item);
		}

		public bool UpdateSystemDocument(SystemDocument item)
		{
			Throw.IfNull(item, "item");

			return _repository.Update(item);
		}

		public SystemDocument GetSystemDocument(decimal id)
		{
			// Guard: the id must be greater than 0, so zero and negative ids fail before any
			// query.
			Throw.IfNotGreater(id, 0, "id");
			return _repository.Get(id);
		}
	}
}
