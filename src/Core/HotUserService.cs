using System;
using System.Linq;
using Groupdocs.Data;
using Groupdocs.Auxiliary;

namespace Groupdocs.Core
{
	/// <summary>
	/// Provides methods for operations with <see cref="HotUser"/> items.
	/// </summary>
	public class HotUserService : ServiceBase<IHotUserRepository>, IHotUserService
	{
		/// <summary>
		/// Initializes service with specified repository.
		/// </summary>
		/// <param name="repository"><see cref="HotUser"/> repository.</param>
		public HotUserService(IHotUserRepository repository) : base(repository)
		{
		}

		/// <summary>
		/// Adds specified <see cref="HotUser"/> item to repository.
		/// </summary>
		/// <param name="item"><see cref="HotUser"/> to add.</param>
		public bool AddHotUser(HotUser item)
		{
			// Hot users are read-only through this service. Add, remove, update and get-by-id all
			// throw NotSupportedException.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Removes specified <see cref="HotUser"/> from repository.
		/// </summary>
		/// <param name="item"><see cref="HotUser"/> to remove.</param>
		/// <returns>True if object was removed; false if object was not removed.</returns>
		public bool RemoveHotUser(HotUser item)
		{
			// Throws like AddHotUser does; no change ever reaches the repository.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Updates specified <see cref="HotUser"/> in repository.
		/// </summary>
		/// <param name="item"><see cref="HotUser"/> to update.</param>
		/// <returns>True if object was modified; false if object was not modified.</returns>
		public bool UpdateHotUser(HotUser item)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets specified <see cref="HotUser"/> from repository.
		/// </summary>
		/// <param name="id"><see cref="HotUser"/> unique identifier.</param>
		/// <returns>Requested item or null if no object found.</returns>
		public HotUser GetHotUser(decimal id)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets all iteams.
		/// </summary>
		/// <returns>An array of requested items. An empty array if no objects found.</returns>
		public HotUser[] GetHotUsers()
		{
			// This is the only supported operation. Database failures arrive as
			// GroupdocsCoreException from the repository.
			return _repository.Get();
		}
	}
}
