/*
 * File system entity operations at service level: add, update, remove, lookup by key, lookup by
 * user and file or folder, and a paged listing.
 */
using Groupdocs.Common;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IFileSystemEntityService
    {
        bool AddFileSystemEntity(FileSystemEntity item);

        bool RemoveFileSystemEntity(FileSystemEntity item);

        bool UpdateFileSystemEntity(FileSystemEntity item);

        FileSystemEntity GetFileSystemEntity(decimal id);

        FileSystemEntity GetUserFile(long userId, decimal fileId);

        /// <summary>
        /// folderId is nullable here as in the repository, so a caller may pass null with the name.
        /// </summary>
        FileSystemEntity GetUserFile(long userId, decimal? folderId, string name);

        FileSystemEntity GetUserFolder(long userId, decimal folderId);

        FileSystemEntity GetUserFolder(long userId, string path);

        /// <summary>
        /// Takes a string path where the repository listing takes a decimal folder key; pageNumber
        /// defaults to 0 and pageSize to -1, while filter and fileTypes default to null.
        /// </summary>
        PagedResult<FileSystemEntity> GetFileSystemEntities(long userId, string path, int pageNumber = 0, int pageSize = -1, string orderBy = null, bool orderAsc = true, string filter = null, string[] fileTypes = null);
    }
}

