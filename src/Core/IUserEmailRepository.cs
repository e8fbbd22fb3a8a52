/*
 * Adds to the generic UserEmail repository a user's primary e-mail, a lookup by address and the
 * e-mails of a user.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface IUserEmailRepository : IRepository<UserEmail>
	{
		UserEmail GetPrimaryUserEmail(long userId);
		UserEmail GetUserEmail(string email);
		/// <summary>
		/// A null literal binds to this User overload, as null cannot convert to decimal.
		/// </summary>
		UserEmail[] GetUserEmailsByUser(User usr);
		UserEmail[] GetUserEmailsByUser(decimal usrId);
	}
}
