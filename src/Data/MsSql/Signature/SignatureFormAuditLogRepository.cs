namespace Groupdocs.Data.MsSql.Signature
{
	using System.Linq;

	using Groupdocs.Data.Signature;

    using Logging;

	/// <summary>
	/// Repositoty for SignatureFormAuditLog control.
	/// </summary>
	public class SignatureFormAuditLogRepository : EntitiesRepository<SignatureFormAuditLog>, IRepository<SignatureFormAuditLog>, ISignatureFormAuditLogRepository
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SignatureFormAuditLogRepository"/> class.
		/// </summary>
		/// <param name="context">
		/// Database context. 
		/// </param>
		public SignatureFormAuditLogRepository(IWelletraDb context)
			: base(context)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Gets audit logs for signature form sorted by date.
		/// </summary>
		/// <param name="formId">
		/// The form id. 
		/// </param>
		/// <returns>
		/// Array of sorted audit logs. 
		/// </returns>
        public SignatureFormAuditLog[] GetForForm(decimal formId) 
		{
			try 
			{
				// The logs come back in ascending Date order. Logs with the same Date have no
				// defined order among themselves.
				return _context.SignatureFormAuditLogs.Where(a => a.FormId == formId).OrderBy(a => a.Date).ToArray();
			} 
			catch 
			{
				// The error is not logged, so callers cannot tell a failure from a form that has
				// no logs.
				return new SignatureFormAuditLog[] { };
			}
		}

		public SignatureFormAuditLog GetByGuid(string guid)
		{
			try
			{
				// Returns null when no log has this guid or when the query fails.
				return _context.SignatureFormAuditLogs.Where(it => it.Guid == guid).FirstOrDefault();
			}
			catch (System.Exception ex)
			{
				Logger.Error(string.Format("Failed to get SignatureFormAuditLog by Guid: {0}", guid), ex);
				return null;
			}
		}

		#endregion
	}
}
