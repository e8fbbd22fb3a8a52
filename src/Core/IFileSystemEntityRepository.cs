/*
 * Extends the generic FileSystemEntity repository with per-user lookups of one file or folder, and
 * paged listings of either a folder's contents or chosen file keys.
 */
using Groupdocs.Common;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IFileSystemEntityRepository : IRepository<FileSystemEntity>
    {
        FileSystemEntity GetUserFile(long userId, decimal fileId);

        /// <summary>
        /// folderId is nullable, so a file can be looked up by name without a folder key.
        /// </summary>
        FileSystemEntity GetUserFile(long userId, decimal? folderId, string name);

        FileSystemEntity GetUserFolder(long userId, decimal folderId);

        FileSystemEntity GetUserFolder(long userId, string path);

        PagedResult<FileSystemEntity> GetFileSystemEntities(long userId, decimal folderId, int pageNumber, int pageSize, string orderBy, bool orderAsc, string filter = null, string[] fileTypes = null);

        /// <summary>
        /// Even the lookup by an explicit key array returns a PagedResult.
        /// </summary>
        PagedResult<FileSystemEntity> GetFileSystemEntities(long userId, decimal[] fileIds);
    }
}

