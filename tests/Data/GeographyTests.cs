/*
 * Runs the country, state and city services and repositories against a real store and against a
 * store that always fails. The first test spreads add, lookup, update and remove across three
 * separate contexts opened with one connection string. Each later context therefore sees only what
 * earlier ones saved. The second test pins argument checks: null objects and names, and ids of
 * zero or below. The third swaps in a fake context whose queries always throw, and expects each
 * repository to wrap the store error in GroupdocsCoreException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using Groupdocs.Core;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Xunit;

namespace Enterprise.Tests.Data
{
    public class GeographyTests
    {
        /// <summary>
        /// Every context in these tests opens this same connection string, which lets data saved by
        /// one context be read by the next.
        /// </summary>
        private const string Store = "Data Source=GeographyTests";

        [Fact]
        public void CountriesStatesAndCitiesAreAddedFoundUpdatedAndRemoved()
        {
            // The entities are kept outside the contexts so that their ids, set when they are
            // added, can be checked after each context is disposed.
            var country = new Country { Name = "Norway" };
            var state = new State { Name = "Viken" };
            var city = new City { Name = "Drammen" };
            using (var db = new WelletraDb(Store))
            {
                Assert.True(new CountryService(new CountryRepository(db)).AddCountry(country));
                // The state's foreign key is read right after AddCountry, so AddCountry must
                // already have filled in country.Id.
                state.CountryId = country.Id;
                Assert.True(new StateService(new StateRepository(db)).AddState(state));
                city.StateId = state.Id;
                Assert.True(new CityService(new CityRepository(db)).AddCity(city));
            }
            // This check runs after the first context is disposed. A zero id would mean an add did
            // not assign a key.
            Assert.True(country.Id > 0 && state.Id > 0 && city.Id > 0);

            using (var db = new WelletraDb(Store))
            {
                var countries = new CountryService(new CountryRepository(db));
                var states = new StateService(new StateRepository(db));
                var cities = new CityService(new CityRepository(db));
                Assert.Equal("Norway", countries.GetCountry(country.Id).Name);
                Assert.Equal(country.Id, countries.GetCountry("Norway").Id);
                Assert.Equal(state.Id, states.GetState(country.Id, "Viken").Id);
                // An unmatched country id gives null for the state, not an exception.
                Assert.Null(states.GetState(country.Id + 1000, "Viken"));
                Assert.Equal("Viken", states.GetState(state.Id).Name);
                Assert.Equal(city.Id, cities.GetCity(state.Id, "Drammen").Id);
                // A city name that is absent under the state also gives null.
                Assert.Null(cities.GetCity(state.Id, "Oslo"));

                // a detached entity is updated by its key
                Assert.True(cities.UpdateCity(new City { Id = city.Id, StateId = state.Id, Name = "Oslo" }));
                // The country is loaded first, so the entity given to RemoveCountry is one this
                // context tracks.
                Assert.True(countries.RemoveCountry(countries.GetCountry(country.Id)));
            }

            using (var db = new WelletraDb(Store))
            {
                // A fresh context sees the rename under the same id. The test also expects the
                // city to remain findable after its country was removed.
                Assert.Equal(city.Id, new CityService(new CityRepository(db)).GetCity(state.Id, "Oslo").Id);
                // The removed country is no longer found by id.
                Assert.Null(new CountryService(new CountryRepository(db)).GetCountry(country.Id));
            }
        }

        [Fact]
        public void ArgumentsAreChecked()
        {
            using (var db = new WelletraDb(Store))
            {
                var countries = new CountryService(new CountryRepository(db));
                var states = new StateService(new StateRepository(db));
                var cities = new CityService(new CityRepository(db));
                // A null entity or name gives ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => countries.AddCountry(null));
                // An id of zero or below (0m and -1m here) gives ArgumentOutOfRangeException.
                Assert.Throws<ArgumentOutOfRangeException>(() => countries.GetCountry(0m));
                Assert.Throws<ArgumentNullException>(() => countries.GetCountry(null));
                Assert.Throws<ArgumentNullException>(() => states.UpdateState(null));
                Assert.Throws<ArgumentOutOfRangeException>(() => states.GetState(-1m, "Viken"));
                Assert.Throws<ArgumentNullException>(() => states.GetState(1m, null));
                Assert.Throws<ArgumentNullException>(() => cities.RemoveCity(null));
                Assert.Throws<ArgumentOutOfRangeException>(() => cities.GetCity(0m, "Oslo"));
            }
        }

        [Fact]
        public void StoreFailuresAreWrapped()
        {
            // No connection string is involved: the repositories get the fake context directly.
            var db = new FailingDb();
            var country = Assert.Throws<GroupdocsCoreException>(() => new CountryRepository(db).GetCountry("Norway"));
            // The store's own exception is kept as the inner exception, so the original cause can
            // still be inspected.
            Assert.IsType<EntityCommandExecutionException>(country.InnerException);
            var state = Assert.Throws<GroupdocsCoreException>(() => new StateRepository(db).GetState(1m, "Viken"));
            // The state lookup's message includes the name being searched for.
            Assert.Contains("Viken", state.Message);
            Assert.Throws<GroupdocsCoreException>(() => new CityRepository(db).GetCity(1m, "Oslo"));
        }

        /// <summary>A context whose store fails every query, as an unreachable database does.</summary>
        private class FailingDb : IWelletraDb
        {
            public IObjectSet<TEntity> CreateObjectSet<TEntity>() where TEntity : class
            {
                return new FailingSet<TEntity>();
            }

            #region not used
            public void Initialize() { }
            public void Dispose() { }
            public IObjectSet<Notification> Notifications => null;
            public IObjectSet<Account> Accounts => null;
            public IObjectSet<AccountBalance> AccountBalances => null;
            public IObjectSet<AccountBalanceRemaining> AccountBalanceRemainings => null;
            public IObjectSet<SubscriptionPlan> SubscriptionPlans => null;
            public IObjectSet<User> Users => null;
            public IObjectSet<UserEmail> UserEmails => null;
            public IObjectSet<UserEmbedKey> UserEmbedKeys => null;
            public IObjectSet<HttpRequest> HttpRequests => null;
            public IObjectSet<Referer> Referers => null;
            public IObjectSet<SystemDocument> SystemDocuments => null;
            public IObjectSet<FileSystemEntity> FileSystemEntities => null;
            public IObjectSet<Folder> Folders => null;
            public IObjectSet<Document> Documents => null;
            public IObjectSet<DocumentVersion> DocumentVersions => null;
            public IObjectSet<DocumentView> DocumentViews => null;
            public IObjectSet<DocumentUser> DocumentUsers => null;
            public IObjectSet<DocumentQuestionnaire> DocumentQuestionnaires => null;
            public IObjectSet<DataSource> DataSources => null;
            public IObjectSet<Job> Jobs => null;
            public IObjectSet<JobDocument> JobDocuments => null;
            public IObjectSet<JobError> JobErrors => null;
            public IObjectSet<JobDocumentDataSource> JobDocumentDataSources => null;
            public IObjectSet<StoragePreferences> StoragePreferences => null;
            public IObjectSet<UserStoragePrefs> UserStoragePrefs => null;
            public IObjectSet<ReportingJob> ReportingJobs => null;
            public IObjectSet<Role> Roles => null;
            public IObjectSet<Permission> Permissions => null;
            public IObjectSet<UserPermission> UserPermissions => null;
            public IObjectSet<AuthenticationToken> AuthenticationTokens => null;
            public IObjectSet<Questionnaire> Questionnaires => null;
            public IObjectSet<QuestionnaireCollector> QuestionnaireCollectors => null;
            public IObjectSet<QuestionnaireCollectorStyle> QuestionnaireCollectorStyles => null;
            public IObjectSet<QuestionnaireExecution> QuestionnaireExecutions => null;
            public IObjectSet<Tag> Tags => null;
            public IObjectSet<SignatureEnvelope> SignatureEnvelopes => null;
            public IObjectSet<SignatureUserSignature> SignatureUserSignatures => null;
            public IObjectSet<SignatureRole> SignatureRoles => null;
            public IObjectSet<SignatureField> SignatureFields => null;
            public IObjectSet<SignatureTemplate> SignatureTemplates => null;
            public IObjectSet<AnnotationSession> AnnotationSessions => null;
            public IObjectSet<AnnotationCollaborator> AnnotationCollaborators => null;
            public IObjectSet<Annotation> Annotations => null;
            public IObjectSet<AnnotationReply> AnnotationReplies => null;
            public IObjectSet<AnnotationLayer> AnnotationLayers => null;
            public IObjectSet<SignatureContact> SignatureContacts => null;
            public IObjectSet<SignatureEnvelopeRecipient> SignatureEnvelopeRecipients => null;
            public IObjectSet<SignatureEnvelopeField> SignatureEnvelopeFields => null;
            public IObjectSet<SignatureEnvelopeFieldLocation> SignatureEnvelopeFieldLocations => null;
            public IObjectSet<SignatureTemplateRecipient> SignatureTemplateRecipients => null;
            public IObjectSet<SignatureEnvelopeDocument> SignatureEnvelopeDocuments => null;
            public IObjectSet<SignatureContactIntegration> SignatureContactIntegrations => null;
            public IObjectSet<SignaturePredefinedList> SignaturePredefinedLists => null;
            public IObjectSet<SignatureEnvelopeAuditLog> SignatureEnvelopeAuditLogs => null;
            public IObjectSet<SignatureForm> SignatureForms => null;
            public IObjectSet<SignatureFormDocument> SignatureFormDocuments => null;
            public IObjectSet<SignatureFormField> SignatureFormFields => null;
            public IObjectSet<SignatureFormFieldLocation> SignatureFormFieldLocations => null;
            public IObjectSet<SignatureFormParticipant> SignatureFormParticipants => null;
            public IObjectSet<SignatureTemplateDocument> SignatureTemplateDocuments => null;
            public IObjectSet<SignatureTemplateField> SignatureTemplateFields => null;
            public IObjectSet<SignatureDocumentField> SignatureDocumentFields => null;
            public IObjectSet<SignatureDocumentFieldLocation> SignatureDocumentFieldLocations => null;
            public IObjectSet<SignatureSignDocument> SignatureSignDocuments => null;
            public IObjectSet<SignatureFormAuditLog> SignatureFormAuditLogs => null;
            public IObjectSet<SignatureEnvelopeTag> SignatureEnvelopeTags => null;
            public IObjectSet<SignatureFormTag> SignatureFormTags => null;
            public IObjectSet<SignatureTemplateTag> SignatureTemplateTags => null;
            /// <summary>
            /// These members return defaults and do no work.
            /// </summary>
            public ObjectQuery<T> CreateQuery<T>(string query, params ObjectParameter[] parameters) => null;
            public int ExecuteQuery(string query, params object[] parameters) => 0;
            public T GetEntityByKey<T>(EntityKey key) => default(T);
            public string GetEntitySetName<T>() => null;
            public EntityKey CreateEntityKey<T>(decimal id) => null;
            public EntityKey CreateEntityKey<T>(long id) => null;
            public EntityKey CreateEntityKey<T>(T entity) => null;
            public void AttachTo<T>(IObjectSet<T> collection, T entity) where T : class { }
            public void Detach<T>(T entity) where T : class { }
            public void Refresh<T>(T entity) { }
            public void LoadProperty<T>(T entity, Expression<Func<T, object>> selector) { }
            public void LoadProperty<T>(T entity, Expression<Func<T, object>> selector, MergeOption mergeOption) { }
            public void DetectChanges() { }
            public int SaveChanges() => 0;
            public ObjectResult<T> ExecuteStoreQuery<T>(string query, params object[] parameters) => null;
            #endregion
        }

        /// <summary>
        /// Acts as its own query provider, so LINQ calls on the set come back to this class instead
        /// of reaching a database.
        /// </summary>
        private class FailingSet<T> : IObjectSet<T>, IQueryProvider where T : class
        {
            public Type ElementType => typeof(T);
            /// <summary>
            /// The query tree's root is a constant holding this set.
            /// </summary>
            public Expression Expression => Expression.Constant(this);
            public IQueryProvider Provider => this;
            /// <summary>
            /// Enumeration goes through Execute, so a plain foreach fails in the same way as a
            /// single-result query.
            /// </summary>
            public IEnumerator<T> GetEnumerator() => Execute<IEnumerable<T>>(Expression).GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
            /// <summary>
            /// The expression is ignored, and this set is returned as the query. Chained operators
            /// that keep the element type, such as Where, stay on this set until they run.
            /// </summary>
            public IQueryable<TE> CreateQuery<TE>(Expression expression) => (IQueryable<TE>)(object)this;
            public IQueryable CreateQuery(Expression expression) => CreateQuery<T>(expression);
            /// <summary>
            /// Execute is where every query ends up. Throwing EntityCommandExecutionException here
            /// reproduces the failure the repositories are expected to wrap.
            /// </summary>
            public TR Execute<TR>(Expression expression) => throw new EntityCommandExecutionException("The store cannot be reached.");
            public object Execute(Expression expression) => Execute<object>(expression);
            /// <summary>
            /// The write operations do nothing. Only reads are made to fail.
            /// </summary>
            public void AddObject(T entity) { }
            public void Attach(T entity) { }
            public void DeleteObject(T entity) { }
            public void Detach(T entity) { }
        }
    }
}
