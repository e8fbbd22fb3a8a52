namespace Groupdocs.Data.MsSql.Signature
{
	using System;
	using System.Data.Entity.Core.Objects;
	using System.Linq;

	using Groupdocs.Data.Signature;

	/// <summary>
	/// Repositoty for SignatureEnvelopeTags control.
	/// </summary>
	public class SignatureEnvelopeTagRepository : EntitiesRepository<SignatureEnvelopeTag>, IRepository<SignatureEnvelopeTag>, ISignatureEnvelopeTagRepository
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SignatureEnvelopeTagRepository"/> class.
		/// </summary>
		/// <param name="context">
		/// Database context. 
		/// </param>
		public SignatureEnvelopeTagRepository(IWelletraDb context)
			: base(context)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Gets tags for user and statuses. Tags can be used for filtering user envelopes.
		/// </summary>
		/// <param name="userId">
		/// The user id. 
		/// </param>
		/// <param name="statuses">
		/// The statuses. 
		/// </param>
		/// <returns>
		/// Array of tags. 
		/// </returns>
		public string[] GetForUser(string userId, params EnvelopeStatus[] statuses) 
		{
            try
            {
                // StatusId is an int column, so the enum values are turned into ints first. If no
                // statuses are passed, the list is empty and no tags match.
                var statusesCode = statuses.Select(a => Convert.ToInt32(a)).ToList();
                // Distinct keeps each tag name once, even when it is on several of the user's
                // envelopes.
                return _context.SignatureEnvelopeTags.Where(a => a.SignatureEnvelope.UserGuid == userId && statusesCode.Contains(a.SignatureEnvelope.StatusId)).Select(a => a.Name).Distinct().ToArray();
			} 
			catch (Exception ex) 
			{
                Logging.Logger.Error(String.Format("Failed to SignatureEnvelopeTag by userGuid: {0}", userId), ex);
				// On failure the caller gets null, not an empty array, and must check for it.
				return null;
			}
		}
		#endregion
	}
}
