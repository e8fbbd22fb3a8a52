namespace Groupdocs.Data.MsSql.Signature
{
	using System;
	using System.Linq;

	using Groupdocs.Data.Signature;

	/// <summary>
	/// Repositoty for SignatureFields control.
	/// </summary>
	public class SignatureFieldRepository : EntitiesRepository<SignatureField>, IRepository<SignatureField>, ISignatureFieldRepository
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SignatureFieldRepository"/> class.
		/// </summary>
		/// <param name="context">
		/// Database context. 
		/// </param>
		public SignatureFieldRepository(IWelletraDb context)
			: base(context)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Gets signature field by it's guid.
		/// </summary>
		/// <param name="guid">
		/// The guid. 
		/// </param>
		/// <returns>
		/// Signature field instance. 
		/// </returns>
		public SignatureField Get(String guid) 
		{
			try 
			{
				// Returns null both when no field has this guid and when the query fails.
				return _context.SignatureFields.Where(it => it.Guid == guid).FirstOrDefault();
			} 
			catch (Exception ex) 
			{
				Logging.Logger.Error(String.Format("Failed to get SignatureField by guid: {0}", guid), ex);
				return null;
			}
		}

		/// <summary>
		/// Gets signature fields by user. User's signatures and system signatures are returned.
		/// </summary>
		/// <param name="user">
		/// The user. 
		/// </param>
		/// <returns>
		/// List of signature fields. 
		/// </returns>
		public SignatureField[] GetFields(User user) 
		{
			try 
			{
				// With no user, only system fields are returned. With a user, that user's own
				// fields are returned as well.
				var query = user == null
								? _context.SignatureFields.Where(it => it.IsSystem)
								: _context.SignatureFields.Where(it => it.IsSystem || (!it.IsSystem && it.UserId == user.Id));

				var values = query.ToArray();
				// The fields are detached from the context before they are handed out.
				DetachAll(_context.SignatureFields, values);
				return values;
			}
			catch (Exception ex)
			{
				Logging.Logger.Error("Failed to SignatureFieldRepository", ex);
				// Unlike the single-field lookups, a failure here yields an empty array rather
				// than null.
				return new SignatureField[] { };
			}
		}

		public SignatureField GetByType(int fieldType)
		{
			try
			{
				// Several fields may share a type. With no ordering, which matching field is
				// returned is not defined.
				return _context.SignatureFields.Where(it => it.FieldType == fieldType).FirstOrDefault();
			}
			catch (Exception ex)
			{
				Logging.Logger.Error(String.Format("Failed to get SignatureField by FieldType: {0}", fieldType), ex);
				return null;
			}
		}

		#endregion
	}
}
