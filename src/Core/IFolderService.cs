/*
 * Folder operations at service level. Lookups work by key, by user and path, or by parent and
 * name. There are subfolder and storage listings, sharers, add and update, removal by key or by
 * user and path, shared-folder removal, and a size query.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IFolderService
    {
        Folder GetFolder(decimal folderId);

        Folder GetFolder(long userId, string path);

        Folder GetSubfolder(long userId, decimal folderId, string name);

        Folder[] GetSubfolders(long userId, string path);

        Folder[] GetSubfolders(decimal parentId);

        Folder[] GetStorageFolders(long userId, decimal storagePreferencesId);

        User[] GetFolderSharers(decimal folderId);

        bool AddFolder(Folder folder);

        bool UpdateFolder(Folder folder);

        bool RemoveFolder(decimal folderId);

        bool RemoveFolder(long userId, string path);

        bool RemoveSharedFolder(decimal folderId);

        bool RemoveSharedFolder(long userId, decimal folderId);

        bool IsSharedFolder(long userId, string path);

        /// <summary>
        /// The size comes back as a long, matching the repository method of the same name.
        /// </summary>
        long GetFolderSize(long userId, string path);
    }
}

