/*
 * Reads signature template recipients from the shared database context. GetByGuid returns the
 * first recipient with a matching guid. GetByUserGuidDistinct returns one recipient per non-empty
 * nickname across all templates owned by a user. Both methods log any exception and return null
 * instead of throwing.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;

using Groupdocs.Logging;

namespace Groupdocs.Data.MsSql.Signature
{
	/// <summary>
	///  SignatureTemplateRecipient database abstraction repository
	/// </summary>
    public class SignatureTemplateRecipientRepository : EntitiesRepository<SignatureTemplateRecipient>, Groupdocs.Data.Signature.ISignatureTemplateRecipientRepository
    {
		#region Constructors

		public SignatureTemplateRecipientRepository(IWelletraDb context)
            : base(context)
        {
        }
		#endregion

		#region Methods

		#region GetByGuid

        /// <summary>
        /// Get object by guid
        /// </summary>
        /// <param name="guid">Object guid</param>
        /// <returns>Object with specified guid</returns>
		public SignatureTemplateRecipient GetByGuid(string guid)
		{
			try
			{
				// No match yields null, just as an exception does.
				return _context.SignatureTemplateRecipients.FirstOrDefault(e => e.Guid == guid);
			}
			catch (Exception exc)
			{
				Logger.Error(string.Format("GetByGuid error, guid is {0}", guid), exc);
				return null;
			}
		}
		#endregion

		#region GetByUserGuidDistinct

        /// <summary>
        /// Get unique templates recipients by user guid
        /// </summary>
        /// <param name="guid">User guid</param>
		public SignatureTemplateRecipient[] GetByUserGuidDistinct(string guid)
		{
			try
			{
				// The cast needs the set to be an ObjectQuery so its MergeOption can be set; if
				// the cast fails, the exception is caught and null is returned.
				ObjectQuery<SignatureTemplateRecipient> query = (ObjectQuery<SignatureTemplateRecipient>)_context.SignatureTemplateRecipients
					.Where(e => e.SignatureTemplate.UserGuid == guid);
				// Rows already tracked by the context are refreshed with database values.
				query.MergeOption = MergeOption.OverwriteChanges;
				// Nicknames are deduplicated in memory after AsEnumerable, so two recipients named
				// "Bob" come back as one.
				return query
					.Include("SignatureTemplate")
					.Where(e => e.Nickname != string.Empty)
					.AsEnumerable()
					.DistinctBy(e => e.Nickname)
					.ToArray();
			}
			catch (Exception exc)
			{
				Logger.Error(string.Format("GetByUserGuidUnique error, guid is {0}", guid), exc);
				return null;
			}
		}
		#endregion

		#endregion
    }
}
