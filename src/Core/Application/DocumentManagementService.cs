/*
 * Manages documents on top of lower-level document, document-user, version, user, account, folder
 * and job services that the constructor stores. Adding a document first resolves or creates its
 * folder through the folder management service and then stores the document there, and removing
 * one deletes its user links before the record itself. Sharing compares the document's current
 * sharers with a requested email list, removing sharers, adding them or creating accounts as
 * needed, and then writes a Shared or Private access byte on the document. The path helpers
 * convert between a document and a folder-relative path, escaping names that are absolute URIs and
 * unescaping them again on lookup.
 */
using Groupdocs.Auxiliary;
using Groupdocs.Data;
using Groupdocs.Security;
using System;
using System.IO;
using System.Linq;

namespace Groupdocs.Core.Application
{
    /// <summary>
    /// Represents access level of document
    /// </summary>
    public enum DocumentAccessLevel
    {
        /// <summary>
        /// user can't access the document
        /// </summary>
        Private,

        /// <summary>
        /// user can open and download the document
        /// </summary>
        Shared
    }

    public class DocumentManagementService : IDocumentManagementService
    {
        /// <summary>
        /// These are the collaborating services. Each is assigned only in the constructor, and
        /// every public method reaches storage through them.
        /// </summary>
        private IDocumentService _documentSvc;
        private IDocumentUserService _documentUserSvc;
        private IDocumentVersionService _documentVersionSvc;
        private IUserService _userSvc;
        private IAccountManagementService _accountMgmtSvc;
        private IFolderManagementService _folderMgmtSvc;
        private IJobService _jobSvc;

        #region Constructors

        public DocumentManagementService(IDocumentService documentSvc,
            IDocumentUserService documentUserSvc,
            IDocumentVersionService documentVersionSvc,
            IUserService userSvc,
            IAccountManagementService accountMgmtSvc,
            IFolderManagementService folderMgmtSvc,
            IJobService jobService)
        {
            this._documentSvc = documentSvc;
            this._documentUserSvc = documentUserSvc;
            this._documentVersionSvc = documentVersionSvc;
            this._userSvc = userSvc;
            this._accountMgmtSvc = accountMgmtSvc;
            this._folderMgmtSvc = folderMgmtSvc;
            this._jobSvc = jobService;
        }

        #endregion

        #region Managable functions

        /// <summary>
        /// CreateUserFolder returns the existing folder for path, or the shared target when that
        /// path is a shortcut, or creates each missing level. Its Id is written into
        /// document.FolderId before the document is stored, so the new record points at that
        /// folder.
        /// </summary>
        public bool AddUserDocument(long userId, string path,
            Groupdocs.Data.Document document)
        {
            Throw.IfNotGreater(userId, 0, "UserId must have value greater than 0.");
            Throw.IfNull(document, "Document cannot be null.");
            var targetFolder = this._folderMgmtSvc
                .CreateUserFolder(userId, path);
            
            document.FolderId = targetFolder.Id;
            return this._documentSvc.AddDocument(document);
        }

        public bool RemoveDocument(decimal id)
        {
            Throw.IfNotGreater(id, 0, "ID must have value greater than 0.");
            // The record is looked up by id and removed through the overload that takes a
            // document.
            var document = this._documentSvc.GetDocument(id);
            return this.RemoveDocument(document);
        }

        public bool RemoveDocument(Groupdocs.Data.Document document)
        {
            Throw.IfNull(document, "Document cannot be null.");
            // User links are removed first. Because && short-circuits, the document record stays
            // in place when removing its links reports false.
            return this._documentUserSvc.RemoveDocumentUsers(document.Id) &&
                this._documentSvc.RemoveDocument(document);
        }

        public bool UpdateDocument(long userId, Groupdocs.Data.Document document)
        {
            Throw.IfNull(document, "Document cannot be null.");
            return this._documentSvc.UpdateDocument(document);
        }

        public bool RenameDocument(Groupdocs.Data.Document document, string newName)
        {
            Throw.IfNull(document, "Document cannot be null.");
            Throw.IfNull(newName, "File name cannot be null.");
            // The name is set on the document before the update. The head version's FileName is
            // then kept in step, because GetDocumentPath prefers that FileName over document.Name.
            document.Name = newName;
            if (!this._documentSvc.UpdateDocument(document))
            {
                // If the document update fails, the version is left untouched.
                return false;
            }

            var version = this._documentVersionSvc.GetDocumentHeadVersion(document.Id);
            if (version == null)
            {
                // A document with no head version counts as renamed once its own record is
                // updated.
                return true;
            }

            version.FileName = newName;
            return this._documentVersionSvc.UpdateDocumentVersion(version);
        }

        /// <summary>
        /// Toggles userId's link on each document that already has at least one sharer. The user is
        /// added when absent from the sharers and removed when present, and documents with no
        /// sharers are skipped. Example: with sharers {3, 8}, userId 5 adds user 5, while userId 8
        /// removes user 8.
        /// </summary>
        public bool ReassignDocuments(Groupdocs.Data.Document[] documents, long userId)
        {
            Throw.IfNull(documents, "Document array is null.");
            Throw.IfNotGreater(userId, 0, "UserId must have value greater than 0.");
            var result = true;
            Array.ForEach(documents, document =>
            {
                var documentSharers = this._documentUserSvc.GetDocumentSharers(document.Id);
                if (documentSharers.Length > 0)
                {
                    if (documentSharers.All(x => x.Id != userId))
                    {
                        // The service call comes before && result, so it still runs after an
                        // earlier failure. result ends true only if every call succeeded.
                        result = this._documentUserSvc.AddDocumentUser(document.Id, userId) && result;
                    }
                    else
                    {
                        result = this._documentUserSvc.RemoveDocumentUser(document.Id, userId) && result;
                    }
                }
            });
            return result;
        }

        /// <summary>
        /// Reassigns job documents to receiver or recovers it.
        /// </summary>
        /// <param name="jobId">The job identifier.</param>
        /// <param name="userId">The user identifier who restores the files.</param>
        /// <returns>True, if successful operation; otherwise, false</returns>
        public bool ReassignJobDocuments(decimal jobId, long userId)
        {
            // The job's documents go through the same toggle as ReassignDocuments. On documents
            // that have sharers, calling this twice for one user first adds the link and then
            // removes it.
            var list = this._documentSvc.GetJobDocuments(jobId);
            return this.ReassignDocuments(list, userId);
        }

        /// <summary>
        /// Brings the document's sharers in line with emails, matching sharers by UserName.
        /// Example: current sharers {a, b} and emails {b, c} remove a, keep b and add c.
        /// </summary>
        public bool SetDocumentSharers(Groupdocs.Data.Document document, string[] emails)
        {
            Throw.IfNull(document, "Document cannot be null.");
            Throw.IfNull(emails, "Email array cannot be null.");

            var sharers = this._documentUserSvc.GetDocumentSharers(document.Id);
            var sharersEmails = sharers.Select(x => x.UserName);
            // Except yields distinct values. Both queries are deferred over the sharers array
            // fetched above, so counting them again at the end gives the same sets even after the
            // removals.
            var sharersExcept = sharersEmails.Except(emails);
            foreach (var email in sharersExcept)
            {
                var user = sharers.First(x => x.UserName == email);
                this._documentUserSvc.RemoveDocumentUser(document.Id, user.Id);
            }

            // add new user as sharer
            var owner = this._documentUserSvc.GetDocumentOwner(document.Id);
            // The owner is excluded, so listing the owner's email never makes the owner a sharer.
            // Duplicate emails are handled once because Except is set-based.
            var emailsExcept = emails.Except(sharersEmails).Except(new[] { owner.UserName });
            foreach (var email in emailsExcept)
            {
                var sharer = this._userSvc.GetUser(email);
                if (sharer == null)
                {
                    // An unknown email gets a new account, with the email passed as both of the
                    // first two arguments, and that account's primary user becomes the sharer. If
                    // account creation returns null, the email is skipped.
                    var account = this._accountMgmtSvc.CreateAccount(email, email, "ENU");
                    if (account != null)
                    {
                        sharer = this._userSvc.GetPrimaryUser(account.Id);
                    }
                }

                if (sharer != null)
                {
                    this._documentUserSvc.AddDocumentUser(document.Id, sharer.Id);
                }
            }

            // Access is Shared when at least one earlier sharer stayed in the list or at least one
            // email was new; otherwise it is Private. Example: with sharers {a, b} and no emails,
            // 2 < 2 is false and nothing is new, so access becomes Private.
            document.Access = (byte)(sharersExcept.Count() < sharersEmails.Count() || emailsExcept.Count() > 0 ?
               DocumentAccessLevel.Shared : DocumentAccessLevel.Private);
            return this._documentSvc.UpdateDocument(document);
        }

        public bool RemoveDocumentSharers(Groupdocs.Data.Document document)
        {
            Throw.IfNull(document, "Document cannot be null.");
            // Access is reset to Private only after all user links were removed. If that removal
            // fails, the document record is not updated.
            if (!this._documentUserSvc.RemoveDocumentUsers(document.Id))
            {
                return false;
            }

            document.Access = (byte)DocumentAccessLevel.Private;
            return this._documentSvc.UpdateDocument(document);
        }

        public bool RemoveDocumentVersions(Groupdocs.Data.Document document)
        {
            Throw.IfNull(document, "Document cannot be null.");
            return this._documentVersionSvc.RemoveDocumentVersions(document.Id);
        }
        #endregion

        /// <summary>
        /// The folder from FolderId, or 0 when it is unset, supplies the directory. The file name
        /// comes from the head version's FileName, falling back to document.Name when there is no
        /// version or its FileName is empty.
        /// </summary>
        public string GetDocumentPath(Groupdocs.Data.Document document)
        {
            Throw.IfNull(document, "Document cannot be null.");
            var folder = _folderMgmtSvc.GetFolder(document.FolderId ?? 0);
            var headVersion = this._documentVersionSvc.GetDocumentHeadVersion(document.Id);
            string name = headVersion == null || string.IsNullOrEmpty(headVersion.FileName) ?
                document.Name : headVersion.FileName;
            // Names that are absolute URIs are escaped so they form a single path segment.
            // FindDocument reverses this with UnescapeDataString.
            if (Uri.IsWellFormedUriString(name, UriKind.Absolute))
            {
                name = Uri.EscapeDataString(name);
            }

            if (folder != null)
            {
                var path = folder.Path;
                // When the folder path already ends with the name, the path is returned as is, so
                // the name is not appended twice. Without a folder, only the name is returned.
                return Path.GetFileName(path) == name ? path : Path.Combine(path, name);
            }

            return name;
        }

        public Groupdocs.Data.Document GetDocument(string guid)
        {
            return this._documentSvc.GetDocument(guid);
        }

        public Groupdocs.Data.Document GetDocument(decimal folderId, string name)
        {
            return this._documentSvc.GetDocument(folderId, name);
        }

        /// <summary>
        /// Finds the document.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="path">The path.</param>
        /// <returns>The document found</returns>
        public Groupdocs.Data.Document FindDocument(long userId, string path)
        {
            Throw.IfNull(path, "Path cannot be null.");

            // Get folder
            bool isWellFormedUriString = Uri.IsWellFormedUriString(path, UriKind.Absolute);

            // This reverses GetDocumentPath. For an absolute URI, the user's folder for the empty
            // path is searched and the whole unescaped URI is the name. Otherwise the directory
            // part selects the folder and the unescaped file part is the name. Example:
            // docs/a%20b.txt looks in folder docs for a b.txt.
            string dirName = isWellFormedUriString ? string.Empty : Path.GetDirectoryName(path);

            var folder = this._folderMgmtSvc.GetUserFolder(userId, dirName);
            if (folder == null)
            {
                // With no folder at that directory, null is returned without querying documents.
                return null;
            }

            // Unescape URI string if required
            string name = Uri.UnescapeDataString(isWellFormedUriString ? path : Path.GetFileName(path));
            

            return this._documentSvc.GetDocument(folder.Id, name);
        }
    }
}
