namespace Groupdocs.Data.MsSql.Signature
{
	using System;
	using System.Data.Entity.Core.Objects;
	using System.Linq;

	using Groupdocs.Data.Signature;

	/// <summary>
	/// Repositoty for SignatureFormDocuments control.
	/// </summary>
	public class SignatureFormDocumentRepository : EntitiesRepository<SignatureFormDocument>, IRepository<SignatureFormDocument>, ISignatureFormDocumentRepository
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SignatureFormDocumentRepository"/> class.
		/// </summary>
		/// <param name="context">
		/// Database context. 
		/// </param>
		public SignatureFormDocumentRepository(IWelletraDb context)
			: base(context)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Gets the documents of the form for user by user's guid and form status. This method allows distinct of documents by original document hash.
		/// </summary>
		/// <param name="guid">
		/// The user's guid. 
		/// </param>
		/// <param name="statuses">
		/// The statuses. 
		/// </param>
		/// <returns>
		/// Array of SignatureFormDocument. 
		/// </returns>
        public SignatureFormDocument[] GetByUserGuidDistinct(string guid, params FormStatus[] statuses) 
		{
			try 
			{
                var statusesCode = statuses.Select(a => Convert.ToInt32(a)).ToList();
                // The cast is needed to set MergeOption and call Include. If the context gives
                // another query type, the cast throws and the method returns null.
                var result = (ObjectQuery<SignatureFormDocument>)_context.SignatureFormDocuments.Where(a => a.SignatureForm.UserGuid == guid
					                                                     && statusesCode.Contains(a.SignatureForm.StatusId));

                // OverwriteChanges replaces values already tracked by the context with database
                // values, so updated rows are not hidden by stale copies.
                result.MergeOption = MergeOption.OverwriteChanges;
                // Only one document is kept for each OriginalDocumentMD5. The query has no
                // ordering, so which duplicate survives is not fixed.
                return result.Include("SignatureFormFields").DistinctBy(a => a.OriginalDocumentMD5).ToArray();
			}
			catch (Exception ex)
			{
                Logging.Logger.Error(String.Format("Failed to get SignatureFormDocuments by userGuid: {0}", guid), ex);
                return null;
            }
        }

        public SignatureFormDocument GetByGuid(string guid)
        {
            try
            {
                var result = (ObjectQuery<SignatureFormDocument>)_context.SignatureFormDocuments.Where(it => it.Guid == guid);
                result.MergeOption = MergeOption.OverwriteChanges;
                // The parent form with its envelope, and the form fields, are loaded together with
                // the document.
                return result.Include("SignatureForm.SignatureEnvelope").Include("SignatureFormFields").FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logging.Logger.Error(String.Format("Failed to get SignatureFormDocument by guid: {0}", guid), ex);
                return null;
            }
        }

		#endregion
	}
}
