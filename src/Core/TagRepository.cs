using System.Data;
using System.Linq;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Tag repository methods
	/// </summary>
	public class TagRepository : EntitiesRepository<Tag>, ITagRepository
	{
		/// <summary>
		/// Initializes a new instance of the TagRepository class.
		/// </summary>
		/// <param name="context">Context to use.</param> 
		public TagRepository(IWelletraDb context) : base(context)
		{
		}

		/// <summary>
		/// Returns tag specified by name.
		/// </summary>
		/// <param name="name">Tag name to search.</param>
		/// <returns>Returns tag specified by name.</returns>
		public Tag Find(string name)
		{
			try
			{
				// Exact name match in the store query. Null comes back when no tag matches; if
				// several share the name, the first row returned is used.
				return _objectSet.Where(tag => tag.Name == name).FirstOrDefault();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryFindTag, err);
			}
		}

		/// <summary>
		/// Returns document tags.
		/// </summary>
		/// <param name="documentId">Document id.</param>
		/// <returns>Returns domain document tags.</returns>
		public Tag[] GetDocumentTags(decimal documentId)
		{
			try
			{
				// Selects the tags linked to the given document, and an empty array when it has
				// none.
				return _context.Tags.Where(tag => tag.Documents.Any(t => t.Id == documentId)).ToArray();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryGetDocumentTags, err);
			}
		}

		/// <summary>
		/// Associates tag with document.
		/// </summary>
		/// <param name="documentId">Document ID.</param>
		/// <param name="tag">Tag to be added.</param>
		public void AddDocumentTag(decimal documentId, Tag tag)
		{
			try
			{
				// An unknown document id is ignored: nothing is linked and nothing is committed.
				Document doc = _context.Documents.Where(t => t.Id == documentId).FirstOrDefault();
				if (doc != null)
				{
					// Adding to the navigation collection creates the document–tag link when
					// Commit runs.
					doc.Tags.Add(tag);
					Commit();
				}
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryAddDocumentTag, err);
			}
		}

		/// <summary>
		/// Removes association of document and tag.
		/// </summary>
		/// <param name="documentId">Document Id.</param>
		/// <param name="tag">Tag to remove.</param>
		public void RemoveDocumentTag(decimal documentId, Tag tag)
		{
			try
			{
				// Include("Tags") loads the current links so the given tag can be removed from the
				// collection. The cast is needed because Include is defined on ObjectQuery.
				Document doc = ((System.Data.Entity.Core.Objects.ObjectQuery<Document>)(_context.Documents.Where(t => t.Id == documentId))).Include("Tags").FirstOrDefault();
				if (doc != null)
				{
					doc.Tags.Remove(tag);
					Commit();
				}
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryRemoveDocumentTag, err);
			}
		}
		/// <summary>
		/// Removes all document associations.
		/// </summary>
		/// <param name="documentId">Document Id.</param>
		public void RemoveDocumentTags(decimal documentId)
		{
			try
			{
				Document doc = ((System.Data.Entity.Core.Objects.ObjectQuery<Document>)(_context.Documents.Where(t => t.Id == documentId))).Include("Tags").FirstOrDefault();
				if (doc != null)
				{
					// Clear removes only the links. The tag rows themselves stay in the table.
					doc.Tags.Clear();
					Commit();
				}
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryRemoveDocumentTags, err);
			}
		}
	}
}
