using Groupdocs.Auxiliary;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Represents service for referers
	/// </summary>
	public class RefererService : ServiceBase<IRefererRepository>, IRefererService
	{
		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="RefererService"/> class.
		/// </summary>
		/// <param name="repository">The repository</param>
		public RefererService(IRefererRepository repository)
			: base(repository)
		{
			
		}

		#endregion

		#region IRefererService Members

		/// <summary>
		/// Add referer to storage
		/// </summary>
		/// <param name="item">Referer to add</param>
		/// <returns>Return true if succeed</returns>
		public bool AddReferer(Referer item)
		{
			// Null items are rejected before they reach the repository. The same guard applies to
			// removal and update.
			Throw.IfNull(item, "item");

			return _repository.Add(item); 
		}

		/// <summary>
		/// Remove referer from storage
		/// </summary>
		/// <param name="item">Referer to remove</param>
		/// <returns>Return true if succeed</returns>
		public bool RemoveReferer(Referer item)
		{
			Throw.IfNull(item, "item");

			return _repository.Remove(item); 
		}

		/// <summary>
		/// Update storage referer
		/// </summary>
		/// <param name="item">Referer to update</param>
		/// <returns>Return true if succeed</returns>
		public bool UpdateReferer(Referer item)
		{
			Throw.IfNull(item, "item");

			return _repository.Update(item); 
		}

		/// <summary>
		/// Get referer from storage
		/// </summary>
		/// <param name="id">Id of referer to get</param>
		/// <returns>Referer instance </returns>
		public Referer GetReferer(decimal id)
		{
			// Ids must be greater than zero; zero and negative values are refused before the
			// lookup.
			Throw.IfNotGreater(id, 0, "id");
			return _repository.Get(id);
		}

		/// <summary>
		/// Find referer in storage
		/// </summary>
		/// <param name="name">Name of referer to find</param>
		/// <param name="version">Version of referer to find</param>
		/// <returns></returns>
		public Referer Find(string name, string version)
		{
			// The name must not be null because the repository lowercases it. The version may be
			// null or empty to match any version.
			Throw.IfNull(name, "name");
			return _repository.Find(name, version);
		}

		/// <summary>
		/// Gets list of Referers
		/// </summary>
		/// <returns>List of referers</returns>
		public Referer[] GetReferers()
		{
			// Returns all referers unfiltered.
			return _repository.GetReferers();
		}

		#endregion
	}
}
