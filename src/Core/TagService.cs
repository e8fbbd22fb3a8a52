/*
 * Checks arguments, then hands tag work to ITagRepository: plain tag records, lookup by exact
 * name, and the links between documents and tags. Ids must be greater than zero and objects
 * non-null, so bad input fails before the database is queried. The link methods commit inside the
 * repository.
 */
using System.Collections.Generic;
using Groupdocs.Auxiliary;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Service to manipulate tags.
	/// </summary>
	public class TagService : ServiceBase<ITagRepository>, ITagService
	{
		/// <summary>
		/// Initializes a new instance of the TagService.
		/// </summary>
		/// <param name="repository">Repository to use.</param> 
		public TagService(ITagRepository repository)
			: base(repository)
		{
		}

		public bool AddTag(Tag item)
		{
			Throw.IfNull(item, "item");

			return _repository.Add(item);
		}

		public bool RemoveTag(Tag item)
		{
			Throw.IfNull(item, "item");

			return _repository.Remove(item);
		}

		public bool UpdateTag(Tag item)
		{
			Throw.IfNull(item, "item");

			return _repository.Update(item);
		}

		public Tag GetTag(decimal id)
		{
			Throw.IfNotGreater(id, 0, "id");
			return _repository.Get(id);
		}

		public Tag FindTag(string name)
		{
			Throw.IfNull(name, "name");

			return _repository.Find(name);
		}


		public Tag[] GetDocumentTags(decimal documentId)
		{
			Throw.IfNotGreater(documentId, 0, "documentId");

			return _repository.GetDocumentTags(documentId);
		}

		/// <summary>
		/// If no document has this id, the repository does nothing and raises no error; otherwise
		/// it adds the tag to the document's Tags and commits.
		/// </summary>
		public void AddDocumentTag(decimal documentId, Tag tag)
		{
			Throw.IfNotGreater(documentId, 0, "documentId");
			Throw.IfNull(tag, "tag");

			_repository.AddDocumentTag(documentId, tag);
		}

		public void RemoveDocumentTag(decimal documentId, Tag tag)
		{
			Throw.IfNotGreater(documentId, 0, "documentId");
			Throw.IfNull(tag, "tag");

			_repository.RemoveDocumentTag(documentId, tag);
		}

		/// <summary>
		/// Clears only the document's tag links, loading Tags first; the Tag rows themselves stay.
		/// </summary>
		public void RemoveDocumentTags(decimal documentId)
		{
			Throw.IfNotGreater(documentId, 0, "documentId");

			_repository.RemoveDocumentTags(documentId);
		}
	}
}
