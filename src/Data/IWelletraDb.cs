namespace Groupdocs.Data
{
	using System;
	using System.Data.Entity.Core;
	using System.Data.Entity.Core.Objects;
	using System.Linq.Expressions;

	/// <summary>
	/// Encapsulates generic contract of Entity Framework Object context in order to move EF dependant classes out from global storage
	/// </summary>
	public interface IWelletraDb : IDisposable
	{
		/// <summary>
		/// The context is IDisposable, so dispose each instance when its unit of work ends.
		/// Initialize is a separate call made after construction.
		/// </summary>
		void Initialize();

		#region Entities sets

		/// <summary>
		/// Gets collection for Notifications entity
		/// </summary>
		IObjectSet<Notification> Notifications { get; }



		/// <summary>
		/// Gets collection for Accounts entity
		/// </summary>
		IObjectSet<Account> Accounts { get; }

		/// <summary>
		/// Gets collection for AccountBalances entity
		/// </summary>
		IObjectSet<AccountBalance> AccountBalances { get; }

		/// <summary>
		/// Gets collection for AccountBalanceRemainings entity
		/// </summary>
		IObjectSet<AccountBalanceRemaining> AccountBalanceRemainings { get; }



		/// <summary>
		/// Gets collection for SubscriptionPlans entity
		/// </summary>
		IObjectSet<SubscriptionPlan> SubscriptionPlans { get; }

		/// <summary>
		/// Gets collection for Users entity
		/// </summary>
		IObjectSet<User> Users { get; }

		/// <summary>
		/// Gets collection for UserEmails entity
		/// </summary>
		IObjectSet<UserEmail> UserEmails { get; }

		/// <summary>
		/// Gets collection for UserEmbedKeys entity
		/// </summary>
		IObjectSet<UserEmbedKey> UserEmbedKeys { get; }

		/// <summary>
		/// Gets collection for HttpRequests entity
		/// </summary>
		IObjectSet<HttpRequest> HttpRequests { get; }

		/// <summary>
		/// Gets collection for Referers entity
		/// </summary>
		IObjectSet<Referer> Referers { get; }



		/// <summary>
		/// Gets collection for SystemDocuments entity
		/// </summary>
		IObjectSet<SystemDocument> SystemDocuments { get; }



		/// <summary>
		/// Gets collection for FileSystemEntities entity
		/// </summary>
		IObjectSet<FileSystemEntity> FileSystemEntities { get; }

		/// <summary>
		/// Gets collection for Folders entity
		/// </summary>
		IObjectSet<Folder> Folders { get; }



		/// <summary>
		/// Gets collection for Documents entity
		/// </summary>
		IObjectSet<Document> Documents { get; }

		/// <summary>
		/// Gets collection for DocumentVersions entity
		/// </summary>
		IObjectSet<DocumentVersion> DocumentVersions { get; }

		/// <summary>
		/// Gets collection for DocumentViews entity
		/// </summary>
		IObjectSet<DocumentView> DocumentViews { get; }

		/// <summary>
		/// Gets collection for DocumentUsers entity
		/// </summary>
		IObjectSet<DocumentUser> DocumentUsers { get; }

		/// <summary>
		/// Gets collection for DocumentQuestionnaires entity
		/// </summary>
		IObjectSet<DocumentQuestionnaire> DocumentQuestionnaires { get; }



		/// <summary>
		/// Gets collection for DataSources entity
		/// </summary>
		IObjectSet<DataSource> DataSources { get; }



		/// <summary>
		/// Gets collection for Jobs entity
		/// </summary>
		IObjectSet<Job> Jobs { get; }

		/// <summary>
		/// Gets collection for JobDocuments entity
		/// </summary>
		IObjectSet<JobDocument> JobDocuments { get; }

		/// <summary>
		/// Gets collection for JobErrors entity
		/// </summary>
		IObjectSet<JobError> JobErrors { get; }

		/// <summary>
		/// Gets collection for JobDocumentDataSources entity
		/// </summary>
		IObjectSet<JobDocumentDataSource> JobDocumentDataSources { get; }



		/// <summary>
		/// Gets collection for StoragePreferences entity
		/// </summary>
		IObjectSet<StoragePreferences> StoragePreferences { get; }

		/// <summary>
		/// Gets collection for UserStoragePrefs entity
		/// </summary>
		IObjectSet<UserStoragePrefs> UserStoragePrefs { get; }

		/// <summary>
		/// Gets collection for ReportingJobs entity
		/// </summary>
		IObjectSet<ReportingJob> ReportingJobs { get; }



		/// <summary>
		/// Gets collection for Roles entity
		/// </summary>
		IObjectSet<Role> Roles { get; }

		/// <summary>
		/// Gets collection for Permissions entity
		/// </summary>
		IObjectSet<Permission> Permissions { get; }

		/// <summary>
		/// Gets collection for UserPermissions entity
		/// </summary>
		IObjectSet<UserPermission> UserPermissions { get; }



		/// <summary>
		/// Gets collection for AuthenticationTokens entity
		/// </summary>
		IObjectSet<AuthenticationToken> AuthenticationTokens { get; }



		/// <summary>
		/// Gets collection for Questionnaires entity
		/// </summary>
		IObjectSet<Questionnaire> Questionnaires { get; }

		/// <summary>
		/// Gets collection for QuestionnaireCollectors entity
		/// </summary>
		IObjectSet<QuestionnaireCollector> QuestionnaireCollectors { get; }

		/// <summary>
		/// Gets collection for QuestionnaireCollectorStyles entity
		/// </summary>
		IObjectSet<QuestionnaireCollectorStyle> QuestionnaireCollectorStyles { get; }

		/// <summary>
		/// Gets collection for QuestionnaireExecution entity
		/// </summary>
		IObjectSet<QuestionnaireExecution> QuestionnaireExecutions { get; }

		/// <summary>
		/// Gets collection for Tags entity
		/// </summary>
		IObjectSet<Tag> Tags { get; }

		/// <summary>
		/// Gets collection for SignatureEnvelope entity
		/// </summary>
		IObjectSet<SignatureEnvelope> SignatureEnvelopes { get; }

		/// <summary>
		/// Gets collection for SignatureUserSignature entity
		/// </summary>
		IObjectSet<SignatureUserSignature> SignatureUserSignatures { get; }

		/// <summary>
		/// Gets collection for SignatureRole entity
		/// </summary>
		IObjectSet<SignatureRole> SignatureRoles { get; }

		/// <summary>
		/// Gets collection for SignatureField entity
		/// </summary>
		IObjectSet<SignatureField> SignatureFields { get; }

		/// <summary>
		/// Gets collection for SignatureTemplate entity
		/// </summary>
		IObjectSet<SignatureTemplate> SignatureTemplates { get; }

		/// <summary>
		/// Gets collection for AnnotationSession entity
		/// </summary>
		IObjectSet<AnnotationSession> AnnotationSessions { get; }

		/// <summary>
		/// Gets collection for AnnotationCollaborator entity
		/// </summary>
		IObjectSet<AnnotationCollaborator> AnnotationCollaborators { get; }

		/// <summary>
		/// Gets collection for Annotation entity
		/// </summary>
		IObjectSet<Annotation> Annotations { get; }

		/// <summary>
		/// Gets collection for AnnotationReply entity
		/// </summary>
		IObjectSet<AnnotationReply> AnnotationReplies { get; }

		/// <summary>
		/// Gets collection for AnnotationLayer entity
		/// </summary>
		IObjectSet<AnnotationLayer> AnnotationLayers { get; }

		/// <summary>
		/// Gets collection for SignatureContact entity
		/// </summary>
		IObjectSet<SignatureContact> SignatureContacts { get; }

		/// <summary>
		/// Gets collection for SignatureEnvelopeRecipient entity
		/// </summary>
		IObjectSet<SignatureEnvelopeRecipient> SignatureEnvelopeRecipients { get; }

		/// <summary>
		/// Gets collection for SignatureEnvelopeField entity
		/// </summary>
		IObjectSet<SignatureEnvelopeField> SignatureEnvelopeFields { get; }

		/// <summary>
		/// Gets collection for SignatureEnvelopeFieldLocation entity
		/// </summary>
		IObjectSet<SignatureEnvelopeFieldLocation> SignatureEnvelopeFieldLocations { get; }

		/// <summary>
		/// Gets collection for SignatureTemplateRecipient entity
		/// </summary>
		IObjectSet<SignatureTemplateRecipient> SignatureTemplateRecipients { get; }

		/// <summary>
		/// Gets collection for SignatureEnvelopeDocument entity
		/// </summary>
		IObjectSet<SignatureEnvelopeDocument> SignatureEnvelopeDocuments { get; }

		/// <summary>
		/// Gets collection for SignatureContactIntegration entity
		/// </summary>
		IObjectSet<SignatureContactIntegration> SignatureContactIntegrations { get; }

		/// <summary>
		/// Gets collection for SignaturePredefinedList entity
		/// </summary>
		IObjectSet<SignaturePredefinedList> SignaturePredefinedLists { get; }

		/// <summary>
		/// Gets collection for SignatureEnvelopeAuditLog entity
		/// </summary>
		IObjectSet<SignatureEnvelopeAuditLog> SignatureEnvelopeAuditLogs { get; }

		/// <summary>
		/// Gets collection for SignatureForm entity
		/// </summary>
		IObjectSet<SignatureForm> SignatureForms { get; }

		/// <summary>
		/// Gets collection for SignatureFormDocument entity
		/// </summary>
		IObjectSet<SignatureFormDocument> SignatureFormDocuments { get; }

		/// <summary>
		/// Gets collection for SignatureFormField entity
		/// </summary>
		IObjectSet<SignatureFormField> SignatureFormFields { get; }

		/// <summary>
		/// Gets collection for SignatureFormFieldLocation entity
		/// </summary>
		IObjectSet<SignatureFormFieldLocation> SignatureFormFieldLocations { get; }

		/// <summary>
		/// Gets collection for SignatureFormParticipant entity
		/// </summary>
		IObjectSet<SignatureFormParticipant> SignatureFormParticipants { get; }

		/// <summary>
		/// Gets collection for SignatureTemplateDocument entity
		/// </summary>
		IObjectSet<SignatureTemplateDocument> SignatureTemplateDocuments { get; }

		/// <summary>
		/// Gets collection for SignatureTemplateField entity
		/// </summary>
		IObjectSet<SignatureTemplateField> SignatureTemplateFields { get; }

		/// <summary>
		/// Gets collection for SignatureDocumentField entity
		/// </summary>
		IObjectSet<SignatureDocumentField> SignatureDocumentFields { get; }

		/// <summary>
		/// Gets collection for SignatureDocumentFieldLocation entity
		/// </summary>
		IObjectSet<SignatureDocumentFieldLocation> SignatureDocumentFieldLocations { get; }

		/// <summary>
		/// Gets collection for SignatureSignDocument entity
		/// </summary>
		IObjectSet<SignatureSignDocument> SignatureSignDocuments { get; }

		/// <summary>
		/// Gets collection for SignatureFormAuditLog entity
		/// </summary>
		IObjectSet<SignatureFormAuditLog> SignatureFormAuditLogs { get; }

		/// <summary>
		/// Gets collection for SignatureEnvelopeTag entity
		/// </summary>
		IObjectSet<SignatureEnvelopeTag> SignatureEnvelopeTags { get; }

		/// <summary>
		/// Gets collection for SignatureFormTag entity
		/// </summary>
		IObjectSet<SignatureFormTag> SignatureFormTags { get; }

		/// <summary>
		/// Gets collection for SignatureTemplateTag entity
		/// </summary>
		IObjectSet<SignatureTemplateTag> SignatureTemplateTags { get; }

		#endregion

		/// <summary>
		/// Gives a set for any entity type that is a class, including types that have no named
		/// property in the region above.
		/// </summary>
		IObjectSet<TEntity> CreateObjectSet<TEntity>() where TEntity : class;
		/// <summary>
		/// The result is an ObjectQuery, which runs only when it is enumerated or executed.
		/// Parameters are named ObjectParameter objects, not plain values.
		/// </summary>
		ObjectQuery<TEntity> CreateQuery<TEntity>(string query, params ObjectParameter[] parameters);
		/// <summary>
		/// Returns an int rather than entities. Parameters are plain objects, unlike the named
		/// ObjectParameter list that CreateQuery takes.
		/// </summary>
		int ExecuteQuery(string query, params object[] parameters);

		/// <summary>
		/// An EntityKey carries its entity set name, so the key must be built for the same TEntity
		/// it is used to fetch.
		/// </summary>
		TEntity GetEntityByKey<TEntity>(EntityKey key);
		string GetEntitySetName<TEntity>();
		/// <summary>
		/// The decimal and long overloads match IRepository.Get, so either numeric key type maps to
		/// a key without conversion.
		/// </summary>
		EntityKey CreateEntityKey<TEntity>(decimal id);
		EntityKey CreateEntityKey<TEntity>(long id);
		EntityKey CreateEntityKey<TEntity>(TEntity entity);
		/// <summary>
		/// Under Entity Framework, attaching an entity whose key is already tracked raises an
		/// error. Look it up by key or detach the tracked copy first.
		/// </summary>
		void AttachTo<TEntity>(IObjectSet<TEntity> collection, TEntity entity) where TEntity : class;


		/// <summary>
		/// Once detached, the entity is no longer tracked, so later edits to it are not written by
		/// SaveChanges.
		/// </summary>
		void Detach<TEntity>(TEntity entity) where TEntity : class;
		/// <summary>
		/// Takes no RefreshMode, so whether store values overwrite unsaved local edits is left to
		/// the implementation.
		/// </summary>
		void Refresh<TEntity>(TEntity entity);
		/// <summary>
		/// The selector names one navigation property of TEntity. Only that property is loaded, not
		/// the entities related to it.
		/// </summary>
		void LoadProperty<TEntity>(TEntity entity, Expression<Func<TEntity, object>> selector);
		/// <summary>
		/// Pass MergeOption.OverwriteChanges to replace tracked values with store values.
		/// AppendOnly keeps objects that are already tracked as they are.
		/// </summary>
		void LoadProperty<TEntity>(TEntity entity, Expression<Func<TEntity, object>> selector, MergeOption mergeOption);
		/// <summary>
		/// Detects changes made to the properties and relationships of POCO objects.
		/// </summary>
		void DetectChanges();
		/// <summary>
		/// With POCO entities that have no change-tracking proxies, edits are seen only once change
		/// detection has run.
		/// </summary>
		int SaveChanges();

		/// <summary>
		/// Runs the query on the store and returns a stream of T objects
		/// </summary>
		/// <typeparam name="T">Object type constraint</typeparam>
		/// <param name="query">Query to execute</param>
		/// <returns>Execution results</returns>
		System.Data.Entity.Core.Objects.ObjectResult<T> ExecuteStoreQuery<T>(string query, params object[] parameters);
	}
}
