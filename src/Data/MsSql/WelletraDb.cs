/*
 * Wraps an Entity Framework ObjectContext built from a code-first model. BuildModel registers the
 * public classes of the Groupdocs.Data namespace that count as entities and configures keys,
 * column precision and relations. The compiled model is cached in a static dictionary by provider
 * name. The constructor only works out the connection string and provider. Initialize, reached
 * lazily through Context, creates the connection (the in-memory one when no provider is set) and
 * the ObjectContext. Entity sets are created on first access and cached by type. FileSystemEntity
 * is served by a read-only View over a LINQ query on folders, documents and shares. Dispose
 * releases the context, then the connection.
 */
namespace Groupdocs.Data.MsSql
{
	using System;
	using System.Collections;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Configuration;
	using System.Data.Common;
	using System.Data.Entity;
	using System.Data.Entity.Core;
	using System.Data.Entity.Core.Objects;
	using System.Data.Entity.Infrastructure;
	using System.Linq;
	using System.Linq.Expressions;
	using Groupdocs.Common;

	/// <summary>
	/// The data context: an Entity Framework ObjectContext over the entities of Groupdocs.Data.
	/// The connection string is read from the connectionStrings section of the configuration; without an
	/// entry the in-memory store is used.
	/// </summary>
	public class WelletraDb : IWelletraDb
	{
		/// <summary>
		/// The name of the connection string in the configuration.
		/// </summary>
		public const string ConnectionStringName = "WelletraDb";

		/// <summary>
		/// Shared by all instances and keyed by provider name, with an empty key for the in-memory
		/// store. A model is built with the connection of the first instance that asks for that
		/// key, and later instances with other connection strings for the same provider reuse it.
		/// </summary>
		private static readonly ConcurrentDictionary<string, DbCompiledModel> Models = new ConcurrentDictionary<string, DbCompiledModel>();

		private readonly string _connectionString;
		private readonly string _providerName;
		/// <summary>
		/// Cache of one set per entity type for this instance, filled by Set.
		/// </summary>
		private readonly Dictionary<Type, object> _sets = new Dictionary<Type, object>();
		private DbConnection _connection;
		private ObjectContext _objectContext;

		public WelletraDb()
			: this(ConnectionStringName)
		{
		}

		/// <summary>
		/// Takes the name of a connection string of the configuration, or a connection string of the in-memory store.
		/// </summary>
		public WelletraDb(string nameOrConnectionString)
		{
			// The argument is first tried as a connection string name from the configuration.
			var settings = ConfigurationManager.ConnectionStrings[nameOrConnectionString];
			if (settings != null)
			{
				_connectionString = settings.ConnectionString;
				_providerName = settings.ProviderName;
			}
			else
			{
				// If the default name is not configured, the default becomes "Data
				// Source=WelletraDb"; any other unknown argument is used as the connection string
				// itself. In both cases _providerName stays null, so Initialize uses
				// InMemoryConnection.
				_connectionString = nameOrConnectionString == ConnectionStringName ? "Data Source=" + ConnectionStringName : nameOrConnectionString;
			}
		}

		/// <summary>
		/// The ObjectContext; it is made on first use.
		/// </summary>
		public ObjectContext ObjectContext
		{
			get { return Context; }
		}

		public void Initialize()
		{
			// Repeated calls do nothing. After Dispose the field is null again, so the next access
			// builds a new connection and context.
			if (_objectContext != null)
			{
				return;
			}
			// A null or empty provider name selects InMemoryConnection; otherwise the
			// DbProviderFactory registered for that provider name is resolved through Entity
			// Framework's dependency resolver and creates the connection.
			_connection = string.IsNullOrEmpty(_providerName)
				? new InMemorySqlServer.InMemoryConnection()
				: ((DbProviderFactory)DbConfiguration.DependencyResolver.GetService(typeof(DbProviderFactory), _providerName)).CreateConnection();
			_connection.ConnectionString = _connectionString;
			// The connection string must be set before this, because on the first call for a key
			// BuildModel builds from this connection.
			var model = Models.GetOrAdd(_providerName ?? string.Empty, key => BuildModel(_connection));
			_objectContext = model.CreateObjectContext<ObjectContext>(_connection);
		}

		private ObjectContext Context
		{
			get
			{
				// Every use of the context goes through Initialize, so nothing has to call it
				// first.
				Initialize();
				return _objectContext;
			}
		}

		private IObjectSet<T> Set<T>() where T : class
		{
			object set;
			if (!_sets.TryGetValue(typeof(T), out set))
			{
				// FileSystemEntity is left out of the model in BuildModel, so it cannot have an
				// object set; it gets a View over FileSystemEntityView, and every other type gets
				// a set from the context. Caching means repeated property reads return the same
				// set.
				_sets[typeof(T)] = set = typeof(T) == typeof(FileSystemEntity) ? new View<FileSystemEntity>(FileSystemEntityView()) : (object)Context.CreateObjectSet<T>();
			}
			return (IObjectSet<T>)set;
		}

		#region Entities sets

		/// <summary>
		/// Each property below returns the set cached by Set for its entity type.
		/// </summary>
		public IObjectSet<Notification> Notifications { get { return Set<Notification>(); } }

		public IObjectSet<Groupdocs.Data.Account> Accounts { get { return Set<Groupdocs.Data.Account>(); } }

		public IObjectSet<AccountBalance> AccountBalances { get { return Set<AccountBalance>(); } }

		public IObjectSet<AccountBalanceRemaining> AccountBalanceRemainings { get { return Set<AccountBalanceRemaining>(); } }

		public IObjectSet<SubscriptionPlan> SubscriptionPlans { get { return Set<SubscriptionPlan>(); } }

		public IObjectSet<User> Users { get { return Set<User>(); } }

		public IObjectSet<UserEmail> UserEmails { get { return Set<UserEmail>(); } }

		public IObjectSet<UserEmbedKey> UserEmbedKeys { get { return Set<UserEmbedKey>(); } }

		public IObjectSet<HttpRequest> HttpRequests { get { return Set<HttpRequest>(); } }

		public IObjectSet<Referer> Referers { get { return Set<Referer>(); } }

		public IObjectSet<SystemDocument> SystemDocuments { get { return Set<SystemDocument>(); } }

		/// <summary>
		/// This set is the read-only View, so adding, attaching, deleting or detaching through it
		/// throws NotSupportedException.
		/// </summary>
		public IObjectSet<FileSystemEntity> FileSystemEntities { get { return Set<FileSystemEntity>(); } }

		public IObjectSet<Folder> Folders { get { return Set<Folder>(); } }

		public IObjectSet<Document> Documents { get { return Set<Document>(); } }

		public IObjectSet<DocumentVersion> DocumentVersions { get { return Set<DocumentVersion>(); } }

		public IObjectSet<DocumentView> DocumentViews { get { return Set<DocumentView>(); } }

		public IObjectSet<DocumentUser> DocumentUsers { get { return Set<DocumentUser>(); } }

		public IObjectSet<DocumentQuestionnaire> DocumentQuestionnaires { get { return Set<DocumentQuestionnaire>(); } }

		public IObjectSet<DataSource> DataSources { get { return Set<DataSource>(); } }

		public IObjectSet<Job> Jobs { get { return Set<Job>(); } }

		public IObjectSet<JobDocument> JobDocuments { get { return Set<JobDocument>(); } }

		public IObjectSet<JobError> JobErrors { get { return Set<JobError>(); } }

		public IObjectSet<JobDocumentDataSource> JobDocumentDataSources { get { return Set<JobDocumentDataSource>(); } }

		public IObjectSet<StoragePreferences> StoragePreferences { get { return Set<StoragePreferences>(); } }

		public IObjectSet<UserStoragePrefs> UserStoragePrefs { get { return Set<UserStoragePrefs>(); } }

		public IObjectSet<ReportingJob> ReportingJobs { get { return Set<ReportingJob>(); } }

		public IObjectSet<Role> Roles { get { return Set<Role>(); } }

		public IObjectSet<Permission> Permissions { get { return Set<Permission>(); } }

		public IObjectSet<UserPermission> UserPermissions { get { return Set<UserPermission>(); } }

		public IObjectSet<AuthenticationToken> AuthenticationTokens { get { return Set<AuthenticationToken>(); } }

		public IObjectSet<Questionnaire> Questionnaires { get { return Set<Questionnaire>(); } }

		public IObjectSet<QuestionnaireCollector> QuestionnaireCollectors { get { return Set<QuestionnaireCollector>(); } }

		public IObjectSet<QuestionnaireCollectorStyle> QuestionnaireCollectorStyles { get { return Set<QuestionnaireCollectorStyle>(); } }

		public IObjectSet<QuestionnaireExecution> QuestionnaireExecutions { get { return Set<QuestionnaireExecution>(); } }

		public IObjectSet<Tag> Tags { get { return Set<Tag>(); } }

		public IObjectSet<SignatureEnvelope> SignatureEnvelopes { get { return Set<SignatureEnvelope>(); } }

		public IObjectSet<SignatureUserSignature> SignatureUserSignatures { get { return Set<SignatureUserSignature>(); } }

		public IObjectSet<SignatureRole> SignatureRoles { get { return Set<SignatureRole>(); } }

		public IObjectSet<SignatureField> SignatureFields { get { return Set<SignatureField>(); } }

		public IObjectSet<SignatureTemplate> SignatureTemplates { get { return Set<SignatureTemplate>(); } }

		public IObjectSet<AnnotationSession> AnnotationSessions { get { return Set<AnnotationSession>(); } }

		public IObjectSet<AnnotationCollaborator> AnnotationCollaborators { get { return Set<AnnotationCollaborator>(); } }

		public IObjectSet<Annotation> Annotations { get { return Set<Annotation>(); } }

		public IObjectSet<AnnotationReply> AnnotationReplies { get { return Set<AnnotationReply>(); } }

		public IObjectSet<AnnotationLayer> AnnotationLayers { get { return Set<AnnotationLayer>(); } }

		public IObjectSet<SignatureContact> SignatureContacts { get { return Set<SignatureContact>(); } }

		public IObjectSet<SignatureEnvelopeRecipient> SignatureEnvelopeRecipients { get { return Set<SignatureEnvelopeRecipient>(); } }

		public IObjectSet<SignatureEnvelopeField> SignatureEnvelopeFields { get { return Set<SignatureEnvelopeField>(); } }

		public IObjectSet<SignatureEnvelopeFieldLocation> SignatureEnvelopeFieldLocations { get { return Set<SignatureEnvelopeFieldLocation>(); } }

		public IObjectSet<SignatureTemplateRecipient> SignatureTemplateRecipients { get { return Set<SignatureTemplateRecipient>(); } }

		public IObjectSet<SignatureEnvelopeDocument> SignatureEnvelopeDocuments { get { return Set<SignatureEnvelopeDocument>(); } }

		public IObjectSet<SignatureContactIntegration> SignatureContactIntegrations { get { return Set<SignatureContactIntegration>(); } }

		public IObjectSet<SignaturePredefinedList> SignaturePredefinedLists { get { return Set<SignaturePredefinedList>(); } }

		public IObjectSet<SignatureEnvelopeAuditLog> SignatureEnvelopeAuditLogs { get { return Set<SignatureEnvelopeAuditLog>(); } }

		public IObjectSet<SignatureForm> SignatureForms { get { return Set<SignatureForm>(); } }

		public IObjectSet<SignatureFormDocument> SignatureFormDocuments { get { return Set<SignatureFormDocument>(); } }

		public IObjectSet<SignatureFormField> SignatureFormFields { get { return Set<SignatureFormField>(); } }

		public IObjectSet<SignatureFormFieldLocation> SignatureFormFieldLocations { get { return Set<SignatureFormFieldLocation>(); } }

		public IObjectSet<SignatureFormParticipant> SignatureFormParticipants { get { return Set<SignatureFormParticipant>(); } }

		public IObjectSet<SignatureTemplateDocument> SignatureTemplateDocuments { get { return Set<SignatureTemplateDocument>(); } }

		public IObjectSet<SignatureTemplateField> SignatureTemplateFields { get { return Set<SignatureTemplateField>(); } }

		public IObjectSet<SignatureDocumentField> SignatureDocumentFields { get { return Set<SignatureDocumentField>(); } }

		public IObjectSet<SignatureDocumentFieldLocation> SignatureDocumentFieldLocations { get { return Set<SignatureDocumentFieldLocation>(); } }

		public IObjectSet<SignatureSignDocument> SignatureSignDocuments { get { return Set<SignatureSignDocument>(); } }

		public IObjectSet<SignatureFormAuditLog> SignatureFormAuditLogs { get { return Set<SignatureFormAuditLog>(); } }

		public IObjectSet<SignatureEnvelopeTag> SignatureEnvelopeTags { get { return Set<SignatureEnvelopeTag>(); } }

		public IObjectSet<SignatureFormTag> SignatureFormTags { get { return Set<SignatureFormTag>(); } }

		public IObjectSet<SignatureTemplateTag> SignatureTemplateTags { get { return Set<SignatureTemplateTag>(); } }
		#endregion

		/// <summary>
		/// Goes through the same per-type cache as the named properties, so asking for
		/// FileSystemEntity also returns the View.
		/// </summary>
		public IObjectSet<TEntity> CreateObjectSet<TEntity>() where TEntity : class
		{
			return Set<TEntity>();
		}

		/// <summary>
		/// The query text is Entity SQL against the conceptual model, not store SQL.
		/// </summary>
		public ObjectQuery<TEntity> CreateQuery<TEntity>(string query, params ObjectParameter[] parameters)
		{
			return Context.CreateQuery<TEntity>(query, parameters);
		}

		/// <summary>
		/// Runs a store command directly on the database, bypassing change tracking, and returns
		/// the number of affected rows.
		/// </summary>
		public int ExecuteQuery(string query, params object[] parameters)
		{
			return Context.ExecuteStoreCommand(query, parameters);
		}

		/// <summary>
		/// Null when no entity has the key.
		/// </summary>
		public TEntity GetEntityByKey<TEntity>(EntityKey key)
		{
			object entity;
			// TryGetObjectByKey returns false instead of throwing when nothing matches, and the
			// method then returns default(TEntity).
			return Context.TryGetObjectByKey(key, out entity) ? (TEntity)entity : default(TEntity);
		}

		public string GetEntitySetName<TEntity>()
		{
			var set = EntitySet<TEntity>();
			// Gives the container-qualified set name that EntityKey and CreateEntityKey expect.
			return set.EntityContainer.Name + "." + set.Name;
		}

		public EntityKey CreateEntityKey<TEntity>(decimal id)
		{
			// The decimal and long overloads share CreateKey, which converts the value to the CLR
			// type of the key property.
			return CreateKey<TEntity>(id);
		}

		public EntityKey CreateEntityKey<TEntity>(long id)
		{
			return CreateKey<TEntity>(id);
		}

		public EntityKey CreateEntityKey<TEntity>(TEntity entity)
		{
			// Builds the key from the key property values of an entity instance.
			return Context.CreateEntityKey(GetEntitySetName<TEntity>(), entity);
		}

		public void AttachTo<TEntity>(IObjectSet<TEntity> collection, TEntity entity) where TEntity : class
		{
			// Attaches through the given set; for the FileSystemEntity View this throws.
			collection.Attach(entity);
		}

		public void Detach<TEntity>(TEntity entity) where TEntity : class
		{
			Context.Detach(entity);
		}

		/// <summary>
		/// Store values overwrite the entity's values.
		/// </summary>
		public void Refresh<TEntity>(TEntity entity)
		{
			Context.Refresh(RefreshMode.StoreWins, entity);
		}

		public void LoadProperty<TEntity>(TEntity entity, Expression<Func<TEntity, object>> selector)
		{
			// Loads the navigation property picked by the selector from the store.
			Context.LoadProperty(entity, selector);
		}

		public void LoadProperty<TEntity>(TEntity entity, Expression<Func<TEntity, object>> selector, MergeOption mergeOption)
		{
			Context.LoadProperty(entity, selector, mergeOption);
		}

		public void DetectChanges()
		{
			// Compares tracked entities with their snapshots so changes made to plain objects are
			// recorded before a save or a state query.
			Context.DetectChanges();
		}

		public int SaveChanges()
		{
			// Returns the number of state entries written to the store.
			return Context.SaveChanges();
		}

		public ObjectResult<T> ExecuteStoreQuery<T>(string query, params object[] parameters)
		{
			// The query is store SQL, and the results are materialized as T.
			return Context.ExecuteStoreQuery<T>(query, parameters);
		}

		public void Dispose()
		{
			// The context is disposed before the connection it was created over. Both fields are
			// cleared, so a second Dispose does nothing and a later access starts again.
			if (_objectContext != null)
			{
				_objectContext.Dispose();
				_objectContext = null;
			}
			if (_connection != null)
			{
				_connection.Dispose();
				_connection = null;
			}
		}

		/// <summary>
		/// The file browser's view: a row for every folder, one for every document (the user of its folder) and
		/// one for every user a document is shared with (that user's id, the owner's id, the document's access).
		/// </summary>
		private IQueryable<FileSystemEntity> FileSystemEntityView()
		{
			// A folder's row has the folder's user as both user and owner, Full access, and no
			// file type or size.
			var folders = Folders.Select(f => new FileSystemEntity
			{
				Id = f.Id, IsFolder = true, UserId = f.UserId, OwnerId = f.UserId, ParentFolderId = f.ParentId, Name = f.Name, Path = f.Path,
				FileType = null, Size = null, CreatedOn = f.CreatedOn, ModifiedOn = f.ModifiedOn, Access = StorageEntityAccessLevel.Full
			});
			// A document's first row belongs to the user of its folder with Full access. Each
			// DocumentUser adds a row with that user's id, the folder user as owner, and the
			// document's Access (null read as 0). The inner joins on FolderId drop documents with
			// no folder. Path is the name alone under a folder with an empty path, otherwise
			// "path/name". FileType is the text after the last dot: for "report.final.pdf", the
			// reversed name "fdp.lanif.troper" has its first dot at index 3, so Right takes "pdf".
			// A name with no dot gets null.
			var documents = Documents.Join(Folders, d => d.FolderId, f => (decimal?)f.Id, (d, f) => new { d, f, UserId = f.UserId, Access = StorageEntityAccessLevel.Full })
				.Concat(DocumentUsers.Join(Documents, u => u.DocumentId, d => d.Id, (u, d) => new { u, d })
					.Join(Folders, x => x.d.FolderId, f => (decimal?)f.Id, (x, f) => new { x.d, f, UserId = x.u.UserId, Access = (StorageEntityAccessLevel)(x.d.Access ?? 0) }))
				.Select(x => new FileSystemEntity
				{
					Id = x.d.Id, IsFolder = false, UserId = x.UserId, OwnerId = x.f.UserId, ParentFolderId = x.d.FolderId, Name = x.d.Name,
					Path = x.f.Path == "" ? x.d.Name : x.f.Path + "/" + x.d.Name,
					FileType = x.d.Name.Contains(".") ? DbFunctions.Right(x.d.Name, DbFunctions.Reverse(x.d.Name).IndexOf(".")) : null,
					Size = x.d.Size, CreatedOn = null, ModifiedOn = null, Access = x.Access
				});
			// Both halves project the same FileSystemEntity members, which lets Entity Framework
			// translate the Concat into one union query.
			return folders.Concat(documents);
		}

		/// <summary>
		/// A set over a query of the context: it reads, and writes nothing.
		/// </summary>
		private class View<T> : IObjectSet<T> where T : class
		{
			private readonly IQueryable<T> _query;

			public View(IQueryable<T> query)
			{
				_query = query;
			}

			/// <summary>
			/// The three IQueryable members forward to the wrapped query, so LINQ written against
			/// the view is added to that query and run by its provider.
			/// </summary>
			public Type ElementType { get { return _query.ElementType; } }

			public Expression Expression { get { return _query.Expression; } }

			public IQueryProvider Provider { get { return _query.Provider; } }

			public IEnumerator<T> GetEnumerator()
			{
				// Enumerating runs the wrapped query.
				return _query.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// All four members that would change the set throw the same exception.
			/// </summary>
			public void AddObject(T entity)
			{
				throw NotWritable();
			}

			public void Attach(T entity)
			{
				throw NotWritable();
			}

			public void DeleteObject(T entity)
			{
				throw NotWritable();
			}

			public void Detach(T entity)
			{
				throw NotWritable();
			}

			private static NotSupportedException NotWritable()
			{
				// For example, "FileSystemEntity is a view."
				return new NotSupportedException(typeof(T).Name + " is a view.");
			}
		}

		private System.Data.Entity.Core.Metadata.Edm.EntitySet EntitySet<TEntity>()
		{
			var type = typeof(TEntity);
			// Reads the conceptual-model container named by the context's default container name.
			var container = Context.MetadataWorkspace.GetEntityContainer(Context.DefaultContainerName, System.Data.Entity.Core.Metadata.Edm.DataSpace.CSpace);
			// Matches by short type name only; Single throws when no set has that element type,
			// e.g. for FileSystemEntity, which is not in the model.
			return container.BaseEntitySets.OfType<System.Data.Entity.Core.Metadata.Edm.EntitySet>()
				.Single(s => s.ElementType.Name == type.Name);
		}

		/// <summary>
		/// A key of the entity's single key member, converted to the member's type.
		/// </summary>
		private EntityKey CreateKey<TEntity>(object id)
		{
			var set = EntitySet<TEntity>();
			// Types with several key members, such as JobDocument (JobId, DocumentId), cannot be
			// keyed by one id.
			if (set.ElementType.KeyMembers.Count != 1)
			{
				throw new NotSupportedException(typeof(TEntity).Name + " has a composite key.");
			}
			var member = set.ElementType.KeyMembers[0];
			// The CLR type of the key property drives the conversion: a long 42 becomes 42m when
			// Id is decimal.
			var type = typeof(TEntity).GetProperty(member.Name).PropertyType;
			return new EntityKey(set.EntityContainer.Name + "." + set.Name, member.Name, Convert.ChangeType(id, type));
		}

		private static DbCompiledModel BuildModel(DbConnection connection)
		{
			var builder = new DbModelBuilder();
			// Scans the assembly that declares IWelletraDb.
			foreach (var type in typeof(IWelletraDb).Assembly.GetTypes())
			{
				// FileSystemEntity is left out because it is served by the View and has no table
				// of its own.
				if (type.IsClass && type.IsPublic && !type.IsAbstract && type.Namespace == "Groupdocs.Data" && IsEntity(type) && type != typeof(FileSystemEntity))
				{
					builder.RegisterEntityType(type);
				}
			}
			// Every decimal property whose name ends in "Id", e.g. UserAddress.Id, gets precision
			// 18 and scale 0.
			builder.Properties<decimal>().Where(p => p.Name.EndsWith("Id")).Configure(p => p.HasPrecision(18, 0));
			// Only a property named exactly "Id" is generated by the store as an identity column.
			builder.Properties<decimal>().Where(p => p.Name == "Id").Configure(p => p.HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity));

			// Types without an Id property get explicit keys here, and composite keys match their
			// foreign key pairs. This list has to stay in step with IsEntity.
			builder.Entity<JobDocument>().HasKey(d => new { d.JobId, d.DocumentId });
			builder.Entity<JobDocument>().HasRequired(d => d.Job).WithMany(j => j.JobDocuments).HasForeignKey(d => d.JobId);
			builder.Entity<JobDocument>().HasRequired(d => d.Document).WithMany(d => d.JobDocuments).HasForeignKey(d => d.DocumentId);
			builder.Entity<JobDocument>().HasOptional(d => d.Document1).WithMany(d => d.JobDocuments1).HasForeignKey(d => d.OriginalDocumentId);
			builder.Entity<JobDocumentDataSource>().HasKey(s => new { s.DataSourceId, s.JobId, s.DocumentId });
			builder.Entity<JobDocumentDataSource>().HasRequired(s => s.JobDocument).WithMany(d => d.JobDocumentDataSources).HasForeignKey(s => new { s.JobId, s.DocumentId });
			builder.Entity<JobError>().HasKey(e => new { e.JobId, e.OriginalDocumentId, e.ErrorCode });
			builder.Entity<JobError>().HasRequired(e => e.Document).WithMany(d => d.JobErrors).HasForeignKey(e => e.OriginalDocumentId);
			builder.Entity<MonthlySystemStatistics>().HasKey(s => new { s.Year, s.Month });
			// The key property of OnTrialUser is the lower-case id.
			builder.Entity<OnTrialUser>().HasKey(u => u.id);
			builder.Entity<SignupsPerDay>().HasKey(s => s.Date);
			// These Document properties are not mapped to columns.
			builder.Entity<Document>().Ignore(d => d.OutputFormats).Ignore(d => d.OutputPath).Ignore(d => d.JobId).Ignore(d => d.ProcessedOn).Ignore(d => d.JobActions);

			// Each many-to-many relation is given a named join table and column names.
			builder.Entity<User>().HasMany(u => u.Roles).WithMany(r => r.Users).Map(m => m.ToTable("UserRoles").MapLeftKey("UserId").MapRightKey("RoleId"));
			builder.Entity<Role>().HasMany(r => r.Permissions).WithMany(p => p.Roles).Map(m => m.ToTable("RolePermissions").MapLeftKey("RoleId").MapRightKey("PermissionId"));
			builder.Entity<Document>().HasMany(d => d.Tags).WithMany(t => t.Documents).Map(m => m.ToTable("DocumentTags").MapLeftKey("DocumentId").MapRightKey("TagId"));

			builder.Entity<SignatureFormField>().HasRequired(f => f.SignatureForm).WithMany(f => f.FormFields).HasForeignKey(f => f.FormId);
			builder.Entity<SignatureFormField>().HasOptional(f => f.SignatureFormParticipant).WithMany().HasForeignKey(f => f.ParticipantId);
			// Each log of a form requires its FormId.
			builder.Entity<SignatureForm>().HasMany(f => f.Logs).WithRequired().HasForeignKey(l => l.FormId);

			// Building with the connection lets Entity Framework use that provider's store
			// manifest.
			return builder.Build(connection).Compile();
		}

		private static bool IsEntity(Type type)
		{
			// A type counts as an entity if it has an Id property or is one of the six types keyed
			// explicitly in BuildModel. A new entity without Id must be added both here and to
			// BuildModel.
			return type.GetProperty("Id") != null || type == typeof(JobDocument) || type == typeof(JobDocumentDataSource) || type == typeof(JobError)
				|| type == typeof(MonthlySystemStatistics) || type == typeof(OnTrialUser) || type == typeof(SignupsPerDay);
		}
	}
}
