using System;
using System.Data;
using System.Linq;
using Groupdocs.Auxiliary;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Represents repository for referers
	/// </summary>
	public class RefererRepository : EntitiesRepository<Referer>, IRefererRepository
	{
		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="RefererRepository"/> class.
		/// </summary>
		/// <param name="context">The db context</param>
		public RefererRepository(IWelletraDb context)
			: base(context)
		{
			
		}

		#endregion

		#region IRefererRepository Members

		/// <summary>
		///  Finds referer by name and version
		/// </summary>
		/// <param name="name">Name of referer</param>
		/// <param name="version">Version of referer</param>
		/// <returns>referer instance</returns>
		public Referer Find(string name, string version)
		{
			try
			{
				// The name argument is lowercased before comparison, so a null name throws here. A
				// null or empty version matches any version, and the first matching row is
				// returned.
				return _context.Referers.FirstOrDefault(x => x.Name == name.ToLower() && (string.IsNullOrEmpty(version) || x.Version == version));
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException("Find referer", err);
			}
		}

		/// <summary>
		/// Gets list of Referers
		/// </summary>
		/// <returns>List of referers</returns>
		public Referer[] GetReferers()
		{
			try
			{
				// Loads every referer into memory, with no filtering or ordering.
				return _context.Referers.ToArray();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException("Get referers", err);
			}
		}

		#endregion
	}
}
