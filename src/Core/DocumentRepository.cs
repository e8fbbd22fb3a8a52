using System;
using System.Data;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Core.Application;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Repository for documents.
	/// </summary>
	public class DocumentRepository : EntitiesRepository<Document>, IDocumentRepository
	{
		#region Constructors

		/// <summary>
		/// Creates new instance of <see cref="DocumentRepository" />
		/// </summary>
		/// <param name="context">Database context</param>
		public DocumentRepository(IWelletraDb context) : base(context) { }

		#endregion

		#region IDocumentRepository members

		/// <summary>
		/// Adds new document.
		/// </summary>
		/// <param name="document">Document to save</param>
		/// <returns><b>true</b> if document was saved sucessfully, otherwise returns <b>false</b></returns>
		/// <exception cref="ArgumentNullException">Argument <paramref name="document" /> is null</exception>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during document adding</exception>
		public bool AddDocument(Document document)
		{
			// The argument check sits outside the try, so ArgumentNullException reaches the caller
			// unwrapped.
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			try
			{
				return Add(document);
			}
			catch (DataException e)
			{
				// Only DataException is wrapped. Other exceptions pass through unchanged.
				throw new GroupdocsCoreException("Error in document adding", e);
			}
		}

		/// <summary>
		/// Adds multiple documents.
		/// </summary>
		/// <param name="documents">Documents to save</param>
		/// <returns><b>true</b> if documents were saved sucessfully, otherwise returns <b>false</b></returns>
		/// <exception cref="ArgumentNullException">Argument <paramref name="documents" /> is null</exception>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents adding</exception>
		public bool AddDocuments(Document[] documents)
		{
			if (documents == null)
			{
				throw new ArgumentNullException("documents");
			}

			try
			{
				return Add(documents);
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in documents adding", e);
			}
		}

		/// <summary>
		/// Removes existing document.
		/// </summary>
		/// <param name="document">Document to remove</param>
		/// <returns><b>true</b> if document was removed sucessfully, otherwise returns <b>false</b></returns>
		/// <exception cref="ArgumentNullException">Argument <paramref name="document" /> is null</exception>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during document removing</exception>
		public bool RemoveDocument(Document document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			try
			{
				return Remove(document);
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in document removing", e);
			}
		}

		/// <summary>
		/// Removes multiple documents.
		/// </summary>
		/// <param name="documents">Documents to remove</param>
		/// <returns><b>true</b> if documents were removed sucessfully, otherwise returns <b>false</b></returns>
		/// <exception cref="ArgumentNullException">Argument <paramref name="documents" /> is null</exception>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents removing</exception>
		public bool RemoveDocuments(Document[] documents)
		{
			if (documents == null)
			{
				throw new ArgumentNullException("documents");
			}

			try
			{
				return Remove(documents);
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in documents removing", e);
			}
		}

		/// <summary>
		/// Updates document.
		/// </summary>
		/// <param name="document">Document to update</param>
		/// <returns><b>true</b> if document was updated sucessfully, otherwise returns <b>false</b></returns>
		/// <exception cref="ArgumentNullException">Argument <paramref name="document" /> is null</exception>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during document updating</exception>
		public bool UpdateDocument(Document document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			try
			{
				return Update(document);
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in document updating", e);
			}
		}

		/// <summary>
		/// Updates multiple documents.
		/// </summary>
		/// <param name="documents">Documents to update</param>
		/// <returns><b>true</b> if documents were updated sucessfully, otherwise returns <b>false</b></returns>
		/// <exception cref="ArgumentNullException">Argument <paramref name="documents" /> is null</exception>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents updating</exception>
		public bool UpdateDocuments(Document[] documents)
		{
			if (documents == null)
			{
				throw new ArgumentNullException("documents");
			}

			try
			{
				return Update(documents);
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in documents updating", e);
			}
		}

		/// <summary>
		/// Moves source folder into destination folder.
		/// </summary>
		/// <param name="srcFolderId">Source folder ID</param>
		/// <param name="dstFolderId">Destination folder ID</param>
		/// <returns><b>true</b> if folders were moved successfully, otherwise returns <b>false</b></returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during folders moving</exception>
		public bool MoveDocuments(decimal srcFolderId, decimal dstFolderId)
		{
			try
			{
				// Every document in the source folder is loaded and changed in memory. A single
				// Commit then saves them all together. This returns true even when the folder held
				// no documents.
				foreach (Document document in _objectSet.Where(document => document.FolderId == srcFolderId))
				{
					document.FolderId = dstFolderId;
				}
				Commit();

				return true;
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in documents movig", e);
			}
		}

		/// <summary>
		/// Gets document by specified ID.
		/// </summary>
		/// <param name="id">ID of the document</param>
		/// <returns>Document data by specieid ID</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during document selecting</exception>
		public Document GetDocument(decimal id)
		{
			// No DataException wrapping is done here. Any wrapping depends on Get.
			return Get(id);
		}

		/// <summary>
		/// Gets documents by specified IDs.
		/// </summary>
		/// <param name="ids">IDs of the documents</param>
		/// <returns>Documents found; missing IDs are skipped</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents selecting</exception>
		public Document[] GetDocuments(decimal[] ids)
		{
			try
			{
				return _objectSet.Where(document => ids.Contains(document.Id)).ToArray();
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in documents selecting", e);
			}
		}

		/// <summary>
		/// Gets document by specified GUID.
		/// </summary>
		/// <param name="guid">GUID of the document</param>
		/// <returns>Document data by specieid ID</returns>
		/// <exception cref="ArgumentNullException">Argument <paramref name="guid" /> is null</exception>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during document selecting</exception>
		public Document GetDocument(string guid)
		{
			if (guid == null)
			{
				throw new ArgumentNullException("guid");
			}

			try
			{
				// Returns null when no document has this GUID. The null check above keeps a null
				// GUID out of the query.
				return _objectSet.Where(document => document.Guid == guid).FirstOrDefault();
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in document selecting", e);
			}
		}

		/// <summary>
		/// Gets document by specified folder ID and document name.
		/// </summary>
		/// <param name="folderId">Folder ID</param>
		/// <param name="name">Document name</param>
		/// <returns>Document data by specified folder ID and document name</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during document selecting</exception>
		public Document GetDocument(decimal folderId, string name)
		{
			try
			{
				// Returns the first match, or null when the folder holds no document with this
				// name.
				return _objectSet.FirstOrDefault(document => document.FolderId == folderId && document.Name == name);
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in document selecting", e);
			}
		}

		/// <summary>
		/// Gets document by restore path and user ID.
		/// </summary>
		/// <param name="userId">ID of the user that owns document</param>
		/// <param name="path">Document restore path</param>
		/// <returns>Document</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during document selecting</exception>
		public Document GetDocumentByRestorePath(long userId, string path)
		{
			try
			{
				// Ownership comes from the folder's UserId, since a document is tied to its user
				// only through its folder. The folder Id is cast to a nullable decimal to match
				// the nullable FolderId. A document with no folder never matches.
				return _context
					.Folders
					.Join(
						_context.Documents,
						folder => (decimal?)folder.Id,
						document => document.FolderId,
						(folder, document) => new { f = folder, d = document })
					.Where(_ => _.f.UserId == userId && _.d.RestorePath == path)
					.Select(_ => _.d)
					.FirstOrDefault();
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in document selecting by restore path", e);
			}
		}

		/// <summary>
		/// Gets documents of the user's folder with the specified path.
		/// </summary>
		/// <param name="path">Folder path</param>
		/// <param name="userId">ID of the user that owns the folder</param>
		/// <param name="orderBy">Name of the field to order by (<c>null</c> for no ordering)</param>
		/// <param name="orderAsc">Order ascending (not descending)</param>
		/// <returns>Documents of the folder</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents selecting</exception>
		public Document[] GetDocumentsByPath(string path, long userId, string orderBy, bool orderAsc)
		{
			try
			{
				IQueryable<Document> docs = _context
					.Folders
					.Join(
						_context.Documents,
						folder => (decimal?)folder.Id,
						document => document.FolderId,
						(folder, document) => new { f = folder, d = document })
					.Where(_ => _.f.UserId == userId && _.f.Path == path)
					.Select(_ => _.d);
				if (!string.IsNullOrEmpty(orderBy))
				{
					docs = docs.OrderBy(orderBy, orderAsc);
				}
				return docs.ToArray();
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in documents selecting by path", e);
			}
		}

		/// <summary>
		/// Gets a list of source documents by specified jobId ID. 
		/// </summary>
		/// <param name="jobId">ID of the job</param>
		/// <returns>Array of the job documents</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents selecting</exception>
		public Document[] GetJobDocuments(decimal jobId)
		{
			try
			{
				// There is no IsOutput filter here, so this returns both input and output
				// documents of the job.
				return _context
					.JobDocuments
					.Where(document => document.JobId == jobId)
					.Select(document => document.Document)
					.ToArray();
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in job's documents selecting", e);
			}
		}

		/// <summary>
		/// Gets in documents by specidfied job ID.
		/// </summary>
		/// <param name="jobId">Job ID</param>
		/// <returns>In documents</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents selecting</exception>
		public Document[] GetJobInDocuments(decimal jobId)
		{
			try
			{
				// Job-level values are read in the same query as the documents. They are copied
				// onto the Document objects after ToList, because that assignment runs in memory,
				// not in the database. Formats falls back to the job's OutputFormats when the job
				// document has none. A null IsOutput counts as an input row.
				var res = _context.Jobs.Join(
					_context.JobDocuments,
					job => job.Id,
					jobDoc => jobDoc.JobId,
					(job, jobDoc) => new { job = job, jobDoc = jobDoc }
				)
				.Where(pair => pair.job.Id == jobId && !(pair.jobDoc.IsOutput ?? false))
				.Select(pair => new
				{
					Document = pair.jobDoc.Document,
					Formats = pair.jobDoc.OutputFormats ?? pair.job.OutputFormats,
					Path = pair.jobDoc.OutputPath,
					JobId = jobId,
					ProcessedOn = pair.job.RequestedTime,
					Actions = pair.job.ActionsMask
				}).ToList();
				// These assignments run on the materialized entities. Job data from a row such as
				// RequestedTime becomes the document's ProcessedOn.
				res.ForEach(_ =>
				{
					_.Document.OutputFormats = _.Formats;
					_.Document.OutputPath = _.Path;
					_.Document.JobId = _.JobId;
					_.Document.ProcessedOn = _.ProcessedOn;
					_.Document.JobActions = _.Actions;
				});
				// The documents are returned in the order the rows were read.
				return res.Select(_ => _.Document).ToArray();
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in job's documents selecting", e);
			}
		}

		/// <summary>
		/// Gets output documents of the job in the subtree of a specified document.
		/// </summary>
		/// <param name="jobId">Job ID</param>
		/// <param name="parentDocumentId">Parent document ID</param>
		/// <returns>Output documents of the job in the subtree of a specified document</returns>
		public Document[] GetJobOutDocuments(decimal jobId, decimal? parentDocumentId)
		{
			try
			{
				// A null IsOutput counts as not output, so those rows are left out. A null
				// parentDocumentId returns every output of the job. Otherwise only outputs whose
				// OriginalDocumentId equals it are returned.
				var res = _context
					.JobDocuments
					.Where(document => 
						(document.JobId == jobId)
						&& (document.IsOutput ?? false)
						&& (
							(parentDocumentId == null)
							|| (document.OriginalDocumentId == parentDocumentId)
						)
					)
					.Select(document => new
						{
							Document = document.Document,
							Formats = document.OutputFormats,
							Path = document.OutputPath
						}
					)
					.ToList();
				// This copies the per-row output settings onto the materialized documents, the
				// same way as for input documents.
				res.ForEach(_ => { _.Document.OutputFormats = _.Formats; _.Document.OutputPath = _.Path; });
				return res.Select(_ => _.Document).ToArray();
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in job's documents selecting", e);
			}
		}

		/// <summary>
		/// Gets the user's job documents: output documents of completed jobs and input documents of jobs not completed,
		/// with the job values set on each document.
		/// </summary>
		/// <param name="userId">User ID</param>
		/// <param name="index">Item offset</param>
		/// <param name="count">Page size</param>
		/// <param name="actions">Only jobs having all these actions are taken</param>
		/// <param name="excludeActions">Jobs having all these actions are excluded</param>
		/// <param name="orderBy">Name of the document field to order by (<c>null</c> for the newest request first)</param>
		/// <param name="orderAsc">Order ascending (not descending)</param>
		/// <returns>Paged list of documents</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents selecting</exception>
		public PagedResult<Document> GetJobsDocuments(long userId, int index, int count, JobActions actions, JobActions excludeActions, string orderBy, bool orderAsc)
		{
			try
			{
				var completedActions = new int[] { (int)JobActions.ConvertCompleted, (int)JobActions.RotateCompleted, (int)JobActions.OptimizeCompleted };
				var query = from j in _context.Jobs
							join d in _context.JobDocuments on j.Id equals d.JobId
							where j.UserId == userId
							&& ((JobActions)j.ActionsMask & actions) == actions
							&& (excludeActions == JobActions.None || ((JobActions)j.ActionsMask & excludeActions) != excludeActions)
							&& ((d.IsOutput ?? false) ^ !completedActions.Any(completedAction => (j.ActionsMask & completedAction) == completedAction))
							select new
							{
								Document = d.Document,
								Formats = d.OutputFormats ?? j.OutputFormats,
								Path = d.OutputPath,
								JobId = j.Id,
								ProcessedOn = j.RequestedTime,
								Actions = j.ActionsMask
							};
				var res = new PagedResult<Document>();
				res.Count = query.Count();
				var ordered = string.IsNullOrEmpty(orderBy)
					? query.OrderByDescending(_ => _.ProcessedOn)
					: query.OrderBy("Document." + orderBy, orderAsc);
				var rows = ordered.Skip(index).Take(count).ToList();
				rows.ForEach(_ =>
				{
					_.Document.OutputFormats = _.Formats;
					_.Document.OutputPath = _.Path;
					_.Document.JobId = _.JobId;
					_.Document.ProcessedOn = _.ProcessedOn;
					_.Document.JobActions = _.Actions;
				});
				res.Entities = rows.Select(_ => _.Document).ToArray();
				return res;
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in job's documents selecting", e);
			}
		}

		/// <summary>
		/// Gets document data sources used to create a job document.
		/// </summary>
        /// <param name="jobId">Job ID</param>
        /// <param name="docId">Document ID</param>
		/// <returns>Data sources</returns>
		public Data.DataSource[] GetJobDocumentDataSources(decimal jobId, decimal docId)
		{
			try
			{
				// This catches every Exception, not only DataException, so any failure is wrapped
				// in GroupdocsCoreException.
				return _context
					.DataSources
					.Join(
						_context.JobDocumentDataSources,
						dataSource => dataSource.Id,
						jobDocumentDataSoure => jobDocumentDataSoure.DataSourceId,
						(dataSource, jobDocumentDataSource) => new { ds = dataSource, dds = jobDocumentDataSource })
					.Where (_ => _.dds.DocumentId == docId && _.dds.JobId == jobId)
					.Select(_ => _.ds)
					.ToArray();
			}
			catch (Exception e)
			{
				throw new GroupdocsCoreException("Error in job document's data sources selecting", e);
			}
		}

		/// <summary>
		/// Checks whether a document job is associated with a data source.
		/// </summary>
		/// <param name="jobId">Job ID</param>
		/// <param name="docId">Document ID</param>
		/// <returns><b>true</b> if the job is associated with the data source, otherwise returns <b>false</b></returns>
		public bool HasJobDocumentDataSource(decimal jobId, decimal docId)
		{
			try
			{
				// This catches every Exception here as well. The check is true when at least one
				// link row exists for this job and document pair.
				return _context
					.JobDocumentDataSources
					.Any(_ => _.DocumentId == docId && _.JobId == jobId);
			}
			catch (Exception e)
			{
				throw new GroupdocsCoreException("Error in job document's data source selecting", e);
			}
		}

		/// <summary>
		/// Gets documents shared with a specified user.
		/// </summary>
		/// <param name="userId">ID of the user with whom documents were shared</param>
		/// <param name="index">Zero-based index of the page</param>
		/// <param name="count">Page size (&lt;= 0 to get all items)</param>
		/// <param name="orderBy">Name of the field to order by (<c>null</c> for no ordering)</param>
		/// <param name="orderAsc">Order ascending (not descending)</param>
		/// <returns>Paged list of documents</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents selecting</exception>
		public PagedResult<Document> GetSharedDocuments(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true)
		{
			try
			{
				// Rows are ordered newest assignment first unless orderBy is given. A null Status
				// is read as 0, and only status 2 is excluded. Access is compared directly, so a
				// null Access never matches.
				IQueryable<Document> docs = _context
					.DocumentUsers
					.Join(
						_context.Documents,
						du => du.DocumentId,
						d => d.Id,
						(du, d) => new { du = du, d = d }
					)
					.Where(_ => _.du.UserId == userId
						&& (_.du.Status ?? 0) != 2
						&& _.d.Access == (byte)DocumentAccessLevel.Shared
					)
					.OrderByDescending(_ => _.du.AssignedDate)
					.Select(_ => _.d);
				
				// The field-name ordering is applied on top of the default AssignedDate ordering.
				if (!string.IsNullOrEmpty(orderBy))
				{
					docs = docs.OrderBy(orderBy, orderAsc);
				}

				PagedResult<Document> res = new PagedResult<Document>();
				// The count is taken before Skip and Take, so it is the total number of matches,
				// not the page size. This issues a separate query from the page fetch.
				res.Count = docs.Count();
				// index goes straight into Skip, so it counts rows. For example, index 20 with
				// count 10 returns matches 21 to 30.
				IQueryable<Document> page = docs.Skip(index);
				// A count of zero or less takes every row from index onward.
				if (count > 0)
				{
					page = page.Take(count);
				}
				res.Entities = page.ToArray();

				return res;
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in documents selecting", e);
			}
		}

		/// <summary>
		/// Gets documents shared by a specified user.
		/// </summary>
		/// <param name="userId">ID of the user that shared documents</param>
		/// <param name="index">Zero-based index of the page</param>
		/// <param name="count">Page size (&lt;= 0 to get all items)</param>
		/// <param name="orderBy">Name of the field to order by (<c>null</c> for no ordering)</param>
		/// <param name="orderAsc">Order ascending (not descending)</param>
		/// <returns>Paged list of documents</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents selecting</exception>
		public PagedResult<Document> GetDocumentsSharedByUser(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true)
		{
			try
			{
				// isShared true selects documents in folders this user owns. isDocumentUser is
				// passed as true but only affects the other branch.
				return GetSharedDocuments(userId, true, true, index, count, orderBy, orderAsc);
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in documents selecting", e);
			}
		}

		/// <summary>
		/// Gets documents shared with a specified user.
		/// </summary>
		/// <param name="userId">ID of the user with whom documents were shared</param>
		/// <param name="index">Zero-based index of the page</param>
		/// <param name="count">Page size (&lt;= 0 to get all items)</param>
		/// <param name="orderBy">Name of the field to order by (<c>null</c> for no ordering)</param>
		/// <param name="orderAsc">Order ascending (not descending)</param>
		/// <returns>Paged list of documents</returns>
		/// <exception cref="GroupdocsCoreException">Thrown in case error has occurred during documents selecting</exception>
		public PagedResult<Document> GetDocumentsSharedWithUser(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true)
		{
			try
			{
				// isShared false selects documents shared with the user. isDocumentUser true keeps
				// only DocumentUsers rows with status 0.
				return GetSharedDocuments(userId, false, true, index, count, orderBy, orderAsc);
			}
			catch (DataException e)
			{
				throw new GroupdocsCoreException("Error in documents selecting", e);
			}
		}

		#endregion

		/// <summary>
		/// Gets documents shared by/with a specified user.
		/// </summary>
		/// <param name="userId">User ID</param>
		/// <param name="isShared"><b>true</b>, if documents shared by, otherwise documents shared with</param>
		/// <param name="isDocumentUser"><b>true</b> to take only document users with zero status</param>
		/// <param name="index">Zero-based index of the page</param>
		/// <param name="count">Page size (&lt;= 0 to get all items)</param>
		/// <param name="orderBy">Name of the field to order by (<c>null</c> for no ordering)</param>
		/// <param name="orderAsc">Order ascending (not descending)</param>
		/// <returns>Paged list of documents</returns>
		private PagedResult<Document> GetSharedDocuments(
			long userId, bool isShared, bool isDocumentUser, int index, int count, string orderBy, bool orderAsc)
		{
			// When isShared is true, these are documents in folders the user owns. Otherwise they
			// come from the user's DocumentUsers rows, excluding status 2. With isDocumentUser,
			// only status 0 is kept. A null Status or Access is read as 0, so only an explicit
			// Access of 1 qualifies.
			IQueryable<Document> docs = isShared
				? _context
					.Folders
					.Join(
						_context.Documents,
						folder => (decimal?)folder.Id,
						document => document.FolderId,
						(folder, document) => new { f = folder, d = document })
					.Where(_ => _.f.UserId == userId
						&& (_.d.Access ?? 0) == (byte)DocumentAccessLevel.Shared)
					.Select(_ => _.d)
				: _context
					.DocumentUsers
					.Join(
						_context.Documents,
						du => du.DocumentId,
						d => d.Id,
						(du, d) => new { du = du, d = d })
					.Where(_ => _.du.UserId == userId
						&& (_.du.Status ?? 0) != 2
						&& (!isDocumentUser || (_.du.Status ?? 0) == 0)
						&& (_.d.Access ?? 0) == (byte)DocumentAccessLevel.Shared)
					.Select(_ => _.d);
			
			// Unlike the public overload, the default ordering is by ID, which paging needs.
			if (!string.IsNullOrEmpty(orderBy))
			{
				docs = docs.OrderBy(orderBy, orderAsc);
			}
			else
			{
				docs = docs.OrderBy(_ => _.Id);
			}
			
			PagedResult<Document> res = new PagedResult<Document>();
			res.Count = docs.Count();
			// index counts rows, as in the public overload. The total is counted before paging.
			IQueryable<Document> page = docs.Skip(index);
			// A count of zero or less returns all remaining rows.
			if (count > 0)
			{
				page = page.Take(count);
			}
			res.Entities = page.ToArray();

			return res;
		}
	}
}
