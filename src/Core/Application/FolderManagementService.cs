/*
 * Keeps a per-user tree of folder records addressed by path, built on a folder service, an account
 * service and a storage preferences service. Lookups and creation walk a path from the leaf toward
 * the root with Path.GetDirectoryName and FolderService.AdjustPath. A folder that carries
 * SharedFolderId acts as a shortcut, and its target folder, possibly owned by another user, is
 * used in its place. New folders inherit their parent's owner and storage preferences unless
 * preferences are given. Sharing creates shortcut folders in each sharer's root, and access levels
 * marked Inherited are resolved through parent folders.
 */
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Data;
using System;
using System.IO;
using System.Linq;

namespace Groupdocs.Core.Application
{
    /// <summary>
    /// Represents service to manage folders
    /// </summary>
    public class FolderManagementService : IFolderManagementService
    {
        private IFolderService _folderSvc;
        private IAccountManagementService _accountMgmtSvc;
        private IStoragePreferencesService _preferencesSvc;

        #region Constructors

        public FolderManagementService(IFolderService folderSvc,
            IAccountManagementService accountMgmtSvc,
            IStoragePreferencesService preferencesSvc)
        {
            this._folderSvc = folderSvc;
            this._accountMgmtSvc = accountMgmtSvc;
            this._preferencesSvc = preferencesSvc;
        }
        #endregion

        #region Service methods

        /// <summary>
        /// GetUserTrash runs first so that the top-level Folder.ROOT folder exists; if it was
        /// missing, it is stored without a parent, and the call's result is not used. The per-user
        /// Folder.DELETED folder is then created, together with any missing levels, under
        /// Folder.ROOT, Folder.TRASH and the user id.
        /// </summary>
        public Groupdocs.Data.Folder CreateUserTrash(long userId)
        {
            Throw.IfNotGreater(userId, 0, "UserId must have value greater than 0.");

            // create the required folder
            this.GetUserTrash(userId);
            return this.CreateUserFolder(userId, Path.Combine(Folder.ROOT, Folder.TRASH, userId.ToString(), Folder.DELETED));
        }

        /// <summary>
        /// When preferencesId is given, it is stamped on each folder this call creates, while
        /// existing folders keep their own preferences.
        /// </summary>
        public Groupdocs.Data.Folder CreateUserFolder(long userId, string path, decimal? preferencesId = null)
        {
            Throw.IfNotGreater(userId, 0, "UserId must have value greater than 0.");
            Throw.IfNull(path, "Path cannot be null.");
            return this.CreateUserFolderByPath(userId, path, preferencesId);
        }

        public Groupdocs.Data.Folder GetUserFolder(long userId, string path)
        {
            return this.GetUserFolderByPath(userId, path);
        }

        public Groupdocs.Data.Folder GetFolder(decimal folderId)
        {
            return this._folderSvc.GetFolder(folderId);
        }

        public Groupdocs.Data.Folder GetFolderAncestorOrSelf(long userId, string path)
        {
            Throw.IfNotGreater(userId, 0, "UserId must have value greater than 0.");
            Throw.IfNull(path, "Path cannot be null.");
            return GetFolderAncestorOrSelfByPath(userId, path);
        }

        /// <summary>
        /// Gets the first parent folder or give folder itself, with storage preferences set.
        /// If it's actual folder (not shortcut) - the parent folder should be returned.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="path">The path.</param>
        /// <returns>Return the first parent folder or give folder itself, with storage preferences set</returns>
        public Groupdocs.Data.Folder GetShortcutFolder(long userId, string path)
        {
            Throw.IfNotGreater(userId, 0, "UserId must have value greater than 0.");
            Throw.IfNull(path, "Path cannot be null.");
            return GetShortcutFolderByPath(userId, path);
        }

        public Groupdocs.Data.Folder GetRootFolder(long userId)
        {
            Throw.IfNotGreater(userId, 0, "UserId must have value greater than 0.");
            // The root is the folder stored under the empty path. As with any lookup, a root that
            // is a shortcut resolves to its target.
            return this.GetUserFolder(userId, string.Empty);
        }

        public Groupdocs.Data.Folder[] GetStorageProviderShortcuts(long userId, StorageProvider provider)
        {
            Throw.IfNotGreater(userId, 0, "UserId must have value greater than 0.");
            var preferences = this._preferencesSvc.GetUserPreferences(userId, provider);
            // A user without preferences for the provider gets an empty array rather than null.
            return preferences == null ?
                new Groupdocs.Data.Folder[] { } : this._folderSvc.GetStorageFolders(userId, preferences.Id);
        }

        public bool UpdateFolder(Groupdocs.Data.Folder folder)
        {
            Throw.IfNull(folder, "Folder cannot be null.");
            return this._folderSvc.UpdateFolder(folder);
        }

        public bool RemoveFolder(decimal id)
        {
            Throw.IfNotGreater(id, 0, "Id must have value greater than 0.");
            var folder = this.GetFolder(id);
            return this.RemoveFolder(folder);
        }

        public bool RemoveFolder(Groupdocs.Data.Folder folder)
        {
            Throw.IfNull(folder, "Folder cannot be null.");
            // Removal is recursive and depth-first; see RemoveSubfolders.
            return this.RemoveSubfolders(folder);
        }

        /// <summary>
        /// Re-parents the folder. The parent directory of path is created if missing, and the
        /// folder takes the last segment as its name plus the parent's path, id, owner and storage
        /// preferences. Example: path x/y/z makes x/y the parent and z the name.
        /// </summary>
        public bool MoveFolder(long userId, Data.Folder folder, string path)
        {
            Throw.IfNotGreater(userId, 0, "UserId must have value greater than 0.");
            Throw.IfNull(folder, "Folder cannot be null.");
            Throw.IfNull(path, "Path cannot be null.");

            var dirPath = Path.GetDirectoryName(path);
            var parentFolder = CreateUserFolder(userId, dirPath);
            folder.Name = Path.GetFileName(path);
            folder.Path = Path.Combine(parentFolder.Path, folder.Name);
            folder.ParentId = parentFolder.Id;
            folder.UserId = parentFolder.UserId;
            folder.StoragePreferencesId = parentFolder.StoragePreferencesId;
            return this._folderSvc.UpdateFolder(folder);
        }

        /// <summary>
        /// Shares folder with user or group of users
        /// </summary>
        /// <param name="folderId">Folder id</param>
        /// <param name="sharers">List of users who get access to the folder</param>
        /// <returns>True if shared successfully, otherwise - false</returns>
        public bool ShareFolder(decimal folderId, string[] sharers)
        {
            Throw.IfNotGreater(folderId, 0, "FolderId must have value greater than 0");
            Throw.IfNull(sharers, "Sharers cannot be null");

            // The folder and its current sharers are read up front. Sharers no longer listed lose
            // their shortcut, and then each new email that is neither a current sharer nor the
            // owner gets one.
            var sharingFolder = this._folderSvc.GetFolder(folderId);
            var folderSharers = this._folderSvc.GetFolderSharers(folderId);
            var sharersEmails = folderSharers.Select(x => x.UserName);
            var sharersExcept = sharersEmails.Except(sharers);
            var folderName = Path.GetFileName(sharingFolder.Path);
            foreach (var email in sharersExcept)
            {
                var user = folderSharers.First(x => x.UserName == email);
                this._folderSvc.RemoveSharedFolder(user.Id, folderId);
            }

            // add new folders for sharers
            var owner = this._accountMgmtSvc.GetUser(sharingFolder.UserId);
            // Except drops duplicates and the owner's own email, so the owner never receives a
            // shortcut to their own folder.
            var emailsExcept = sharers.Except(sharersEmails).Except(new[] { owner.UserName });
            foreach (var email in emailsExcept)
            {
                var sharer = this._accountMgmtSvc.FindUser(email);
                if (sharer == null)
                {
                    // An unknown email gets a newly created account and is then looked up again.
                    // If the user still cannot be found, the email is skipped.
                    var account = this._accountMgmtSvc.CreateAccount(email, email, "ENU");
                    if (account != null)
                    {
                        sharer = this._accountMgmtSvc.FindUser(email);
                    }
                }

                if (sharer == null)
                {
                    continue;
                }

                // The shortcut lives in the sharer's root and is named after the shared folder's
                // last path segment, with a numeric suffix when that name is taken. It is then
                // marked Shared and pointed at folderId, so path lookups through it resolve to the
                // shared folder.
                string shortcutPath = this.CreateFolderShorcutPath(sharer.Id, string.Empty, folderName);
                var folder = CreateUserFolder(sharer.Id, shortcutPath);
                if (folder != null)
                {
                    folder.SharedFolderId = folderId;
                    folder.Access = (byte)AccessLevel.Shared;
                    this._folderSvc.UpdateFolder(folder);
                }
            }

            // The results of the individual removals and updates are not checked; true is returned
            // once both loops finish.
            return true;
        }

        /// <summary>
        /// Stop sharing folder
        /// </summary>
        /// <param name="folderId">Folder id</param>
        /// <returns>True if success, false otherwise</returns>
        public bool UnshareFolder(decimal folderId)
        {
            Throw.IfNotGreater(folderId, 0, "FolderId must have value greater than 0");
            return this._folderSvc.RemoveSharedFolder(folderId);
        }

        public bool IsSharedFolder(long userId, string path)
        {
            return this._folderSvc.IsSharedFolder(userId, path);
        }

        public AccessLevel GetFolderAccessLevel(long userId, string path)
        {
            // The nearest stored folder on the path, walking upward, decides the level. When none
            // exists, the path is treated as private.
            var folder = this.GetFolderAncestorOrSelf(userId, path);
            if (folder == null)
            {
                // folder was not found, so we assume it's private
                return AccessLevel.Private;
            }

            return this.GetFolderAccessLevel(folder);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Resolves Inherited by climbing ParentId links until a folder with another level is
        /// found. A null folder, including the missing parent of a top folder, yields Private, and
        /// a null Access is cast from 0.
        /// </summary>
        private AccessLevel GetFolderAccessLevel(Data.Folder folder)
        {
            if (folder == null)
            {
                return AccessLevel.Private;
            }

            var access = (AccessLevel)(folder.Access ?? 0);
            if (access == AccessLevel.Inherited)
            {
                var parent = folder.ParentId != null ?
                    this.GetFolder(folder.ParentId.Value) : null;

                return this.GetFolderAccessLevel(parent);
            }

            return access;
        }

        // Checks if folder exists and create new one with updated name (like folder(1), folder(2), ...)
        private string CreateFolderShorcutPath(long userId, string path, string baseName)
        {
            // check if parent folder exists
            var parent = this._folderSvc.GetFolder(userId, path);
            if (parent == null)
            {
                // When there is no folder at the given path, the base name is used unchanged.
                return baseName;
            }

            var newName = baseName;
            int index = 0;
            // Appends (1), (2) and so on until no subfolder of that name exists under the parent.
            // Example: with Docs and Docs(1) taken, the result is Docs(2).
            while (this._folderSvc.GetSubfolder(userId, parent.Id, newName) != null)
            {
                newName = string.Format("{0}({1})", baseName, ++index);
            }

            return newName;
        }

        /// <summary>
        /// Looks the path up for userId. On a miss, it resolves the parent path recursively and
        /// then looks up the last segment under the parent's owner and path. This lets a path run
        /// through a shortcut into another user's tree: if user 5's Shared points at user 7's
        /// Projects, Shared/Plan is found as user 7's Projects/Plan.
        /// </summary>
        private Data.Folder GetUserFolderByPath(long userId, string path)
        {
            // get the folder
            var folder = this._folderSvc.GetFolder(userId, path);
            if (folder != null)
            {
                // if this folder is shortcut - get the reference
                return folder.SharedFolderId != null ?
                    this._folderSvc.GetFolder(folder.SharedFolderId.Value) : folder;
            }

            if (string.IsNullOrEmpty(path))
            {
                // An empty path that was not found ends the recursion with null, and so does a
                // missing parent.
                return null;
            }

            var parentsDir = FolderService.AdjustPath(Path.GetDirectoryName(path));
            var parentsFolder = this.GetUserFolderByPath(userId, parentsDir);
            if (parentsFolder == null)
            {
                return null;
            }

            var dirName = Path.GetFileName(path);
            var folderPath = FolderService.AdjustPath(Path.Combine(parentsFolder.Path, dirName));
            return this._folderSvc.GetFolder(parentsFolder.UserId, folderPath);
        }


        private Data.Folder GetFolderAncestorOrSelfByPath(long userId, string path)
        {
            Data.Folder folder = null;
            // Tries the path and then each parent directory in turn, returning the first stored
            // folder without resolving shortcuts. Once an empty path has been tried, path becomes
            // null and the loop ends with null.
            for (; path != null && (folder = this._folderSvc.GetFolder(userId, path)) == null;
                path = string.IsNullOrEmpty(path) ? null : FolderService.AdjustPath(Path.GetDirectoryName(path))) ;
            return folder;
        }

        private Data.Folder GetShortcutFolderByPath(long userId, string path)
        {
            Data.Folder prevFolder = null;
            Data.Folder folder = null;
            // Walks upward while each step either has no folder or has one with
            // StoragePreferencesId set, remembering the folder seen at the step before. It stops
            // at the first folder without preferences or at an empty path. Example: for a/b/c,
            // where c and b have preferences and a has none, the result is b. If the folder at
            // path itself has no preferences, the result is null.
            for (; !string.IsNullOrEmpty(path) && (((folder = this._folderSvc.GetFolder(userId, path)) == null)
                || folder.StoragePreferencesId != null);
                path = FolderService.AdjustPath(Path.GetDirectoryName(path)))
            {
                prevFolder = folder;
            }
            return prevFolder;
        }

        /// <summary>
        /// Follows the same walk as GetUserFolderByPath but creates what is missing. An existing
        /// folder, or a shortcut's target, is returned directly; otherwise the parent chain is
        /// created first.
        /// </summary>
        private Data.Folder CreateUserFolderByPath(long userId, string path, decimal? preferencesId)
        {
            // check if folder already exists
            var folder = this._folderSvc.GetFolder(userId, path);
            if (folder != null)
            {
                // if this folder is shortcut - get the reference
                return folder.SharedFolderId != null ?
                    this._folderSvc.GetFolder(folder.SharedFolderId.Value) : folder;
            }

            if (string.IsNullOrEmpty(path))
            {
                // An empty path that is not stored yet becomes the user's root record, with no
                // name or parent.
                folder = new Data.Folder()
                {
                    Path = path,
                    UserId = userId,
                    StoragePreferencesId = preferencesId
                };
            }
            else
            {
                var parentsDir = FolderService.AdjustPath(Path.GetDirectoryName(path));
                var parentsFolder = this.CreateUserFolderByPath(userId, parentsDir, preferencesId);
                var dirName = Path.GetFileName(path);
                var folderPath = FolderService.AdjustPath(Path.Combine(parentsFolder.Path, dirName));
                // The child is searched again under the parent's owner and path, because the
                // parent may be a shortcut target belonging to another user. New folders are then
                // created in that user's tree.
                if ((folder = this._folderSvc.GetFolder(parentsFolder.UserId, folderPath)) != null)
                {
                    return folder;
                }

                // An explicit preferencesId wins; otherwise the parent's StoragePreferencesId is
                // inherited.
                folder = new Data.Folder()
                {
                    Path = folderPath,
                    Name = dirName,
                    CreatedOn = DateTime.Now.ToUniversalTime(),
                    ParentId = parentsFolder.Id,
                    UserId = parentsFolder.UserId,
                    StoragePreferencesId = preferencesId != null ?
                        preferencesId.GetValueOrDefault() : parentsFolder.StoragePreferencesId
                };
            }

            if (!this._folderSvc.AddFolder(folder))
            {
                // If storing fails, null is returned instead of the unsaved folder.
                return null;
            }

            return folder;
        }

        /// <summary>
        /// Children are removed before the folder itself. The first failure stops the walk and
        /// returns false, and folders already removed stay deleted.
        /// </summary>
        private bool RemoveSubfolders(Data.Folder folder)
        {
            var subfolders = this._folderSvc.GetSubfolders(folder.Id);
            foreach (var subFolder in subfolders)
            {
                if (!this.RemoveSubfolders(subFolder))
                {
                    return false;
                }
            }

            return this._folderSvc.RemoveFolder(folder.Id);
        }

        /// <summary>
        /// Finds or creates the user's folder stored under the Folder.ROOT path. A new record has
        /// no ParentId, and null is returned if storing it fails.
        /// </summary>
        private Data.Folder GetUserTrash(long userId)
        {
            // check if trash is already created
            var trash = this._folderSvc.GetFolder(userId, Folder.ROOT);
            if (trash != null)
            {
                return trash;
            }

            trash = new Data.Folder()
            {
                UserId = userId,
                CreatedOn = DateTime.Now.ToUniversalTime(),
                Name = Folder.ROOT,
                Path = Folder.ROOT
            };
            if (!this._folderSvc.AddFolder(trash))
            {
                return null;
            }

            return trash;
        }
        #endregion
    }
}
