/*
 * Manages the tags attached to documents through a tag service, mostly by delegation.
 * SetDocumentTags replaces a document's tag set with a list of names, reusing tags that already
 * exist by name and creating the rest.
 */
using Groupdocs.Data;
using System.Linq;

namespace Groupdocs.Core.Application
{
    /// <summary>
    /// Represents tag management service
    /// </summary>
    public class TagsManagementService : ITagsManagementService
    {
        private ITagService _tagSvc;

        #region Constructors

        public TagsManagementService(ITagService tagSvc)
        {
            this._tagSvc = tagSvc;
        }
        #endregion

        #region Managable functions

        public Data.Tag[] GetDocumentTags(decimal documentId)
        {
            return this._tagSvc.GetDocumentTags(documentId);
        }

        public void SetDocumentTags(decimal documentId, string[] tags)
        {
            // oldTags starts as the current set, and names that are already attached are taken out
            // of it, so whatever remains afterwards is detached. Example: current {a, b} with tags
            // {b, c} keeps b, attaches c and detaches a.
            var oldTags = this._tagSvc.GetDocumentTags(documentId).ToList();
            foreach (var name in tags)
            {
                var idx = oldTags.FindIndex(x => x.Name == name);
                if (idx >= 0)
                {
                    oldTags.RemoveAt(idx);
                    continue;
                }

                var tag = this._tagSvc.FindTag(name);
                if (tag == null)
                {
                    tag = new Data.Tag() { Name = name };
                    this._tagSvc.AddTag(tag);
                }

                this._tagSvc.AddDocumentTag(documentId, tag);
            }

            foreach (var tag in oldTags)
            {
                this._tagSvc.RemoveDocumentTag(documentId, tag);
            }
        }

        public void RemoveDocumentTags(decimal documentId)
        {
            this._tagSvc.RemoveDocumentTags(documentId);
        }
        #endregion
    }
}
