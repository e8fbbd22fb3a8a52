using System;
using System.Data;
using System.Linq;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Provides methods to manipulate  User emails.
	/// </summary>
	public class UserEmailRepository : EntitiesRepository<UserEmail>, IUserEmailRepository
	{
		/// <summary>
		/// Initializes a new instance
		/// </summary>
		/// <param name="context"></param>
		public UserEmailRepository(IWelletraDb context) : base(context)
		{
		}

		/// <summary>
		/// Returns user primary email
		/// </summary>
		/// <param name="userId">User id</param>
		/// <returns>User primary email</returns>
		public UserEmail GetPrimaryUserEmail(long userId)
		{
			try
			{
				// Null when the user has no primary e-mail. If several are marked primary, the
				// first row returned is used.
				return _context.UserEmails.Where(a => a.UserId == userId && (bool)a.IsPrimary).FirstOrDefault();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryGetPrimaryUserEmail, err);
			}
		}

		/// <summary>
		/// Returns user email
		/// </summary>
		/// <param name="email">Email string</param>
		/// <returns>Email object</returns>
		public UserEmail GetUserEmail(string email)
		{
			try
			{
				// Exact match on Address. Null when no row matches; with duplicate addresses, the
				// first row returned wins.
				return _objectSet.Where(a => a.Address == email).FirstOrDefault();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryGetUserEmail, err);
			}
		}

		/// <summary>
		/// Collection of emails for specified user
		/// </summary>
		/// <param name="usr">User</param>
		/// <returns>Collection of emails for this user</returns>
		public UserEmail[] GetUserEmailsByUser(User usr)
		{
			// A null user is refused before any query is built.
			if (usr == null)
			{
				throw new ArgumentNullException(Resources.ErrorRepositoryUserEmailsByUserUser);
			}
			try
			{
				// Only usr.Id is used in the query, so the user entity itself is not read from the
				// store.
				return _context.UserEmails.Where(a => a.UserId == usr.Id).ToArray();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryUserEmailsByUserId, err);
			}
		}

		/// <summary>
		/// Collection of emails for specified user
		/// </summary>
		/// <param name="usrId">User id</param>
		/// <returns>User emails</returns>
		public UserEmail[] GetUserEmailsByUser(decimal usrId)
		{
			try
			{
				// Same filter by raw id. An unknown id gives an empty array, not null.
				return _context.UserEmails.Where(a => a.UserId == usrId).ToArray();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryUserEmailsByUserId, err);
			}
		}
	}
}
