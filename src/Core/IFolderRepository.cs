/*
 * Extends the generic Folder repository with lookups by user and path, subfolder and storage
 * queries, sharing checks and removals, and a folder size returned as a long.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IFolderRepository : IRepository<Folder>
    {
        Folder Get(long userId, string path);

        Folder[] GetSubfolders(long userId, string path);

        Folder[] GetSubfolders(decimal folderId);

        Folder[] GetStorageFolders(long userId, decimal storagePreferencesId);

        User[] GetSharers(decimal folderId);

        bool RemoveShared(decimal folderId);

        /// <summary>
        /// Overload of RemoveShared that also takes a long user key; both overloads return bool.
        /// </summary>
        bool RemoveShared(long userId, decimal folderId);

        bool IsShared(long userId, string path);

        long GetFolderSize(long userId, string path);
    }
}

