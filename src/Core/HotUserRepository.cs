using System;
using System.Linq;
using System.Data;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Provides methods for operations with <see cref="HotUser"/> collection.
	/// </summary>
	public class HotUserRepository : EntitiesRepository<HotUser>, IRepository<HotUser>, IHotUserRepository
	{
		/// <summary>
		/// Initializes repository with specified context.
		/// </summary>
		/// <param name="context">Welletradb context.</param>
		public HotUserRepository(IWelletraDb context) : base(context)
		{
		}

		/// <summary>
		/// Gets all items.
		/// </summary>
		/// <returns>Array of requested items.</returns>
		/// <exception cref="Groupdocs.Core.Exceptions.GroupdocsCoreException">When database operation problems occur.</exception>
		public new HotUser[] Get()
		{
			// Only DataException is wrapped. Any other exception reaches the caller unchanged.
			try
			{
				// Loads the whole hot-user set in one query, with no filtering or paging.
				return _objectSet.ToArray();
			}
			catch (DataException dataException)
			{
				throw new Groupdocs.Core.Exceptions.GroupdocsCoreException(Resources.GetHotUsersDbError, dataException);
			}
		}
	}
}
