using System;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Data;
using Groupdocs.Indexing;
using Groupdocs.Indexing.Mappings;
using System.Linq;

namespace Groupdocs.Core
{
    /// <summary>
    /// Class for working with file system entity.
    /// </summary>
    public class FileSystemEntityService : ServiceBase<IFileSystemEntityRepository>, IFileSystemEntityService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSystemEntityService"/> class.
        /// </summary>
        /// <param name="repository">Repository which will help to search file system entities.</param>
        public FileSystemEntityService(IFileSystemEntityRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Adds the specified file system entity.
        /// </summary>
        /// <param name="item">The file system entity.</param>
        /// <returns>
        /// <c>true</c> if file system entity is added successfully otherwise <c>false</c>.
        /// </returns>        
        public bool AddFileSystemEntity(FileSystemEntity item)
        {
            // A null item is rejected here, so the repository never receives null. The same holds
            // for remove and update.
            Throw.IfNull(item, "item");
            return _repository.Add(item);
        }

        /// <summary>
        /// Removes the specified file system entity.
        /// </summary>
        /// <param name="item">The file system entity.</param>
        /// <returns>
        /// <c>true</c> if file system entity is removed successfully otherwise <c>false</c>.
        /// </returns> 
        public bool RemoveFileSystemEntity(FileSystemEntity item)
        {
            Throw.IfNull(item, "item");
            return _repository.Remove(item);
        }

        /// <summary>
        /// Updates the specified file system entity.
        /// </summary>
        /// <param name="item">The file system entity.</param>
        /// <returns>
        /// <c>true</c> if file system entity is updated successfully otherwise <c>false</c>.
        /// </returns> 
        public bool UpdateFileSystemEntity(FileSystemEntity item)
        {
            Throw.IfNull(item, "item");
            return _repository.Update(item);
        }

        /// <summary>
        /// Gets the file system entity by id.
        /// </summary>
        /// <param name="id">File system entity id.</param>
        /// <returns>
        /// Returns file system entity by id.
        /// </returns>        
        public FileSystemEntity GetFileSystemEntity(decimal id)
        {
            // Ids of zero or below are rejected before the repository is queried.
            Throw.IfNotGreater(id, 0, "id");
            return _repository.Get(id);
        }

        /// <summary>
        /// Gets the user's file by id.
        /// </summary>
        /// <param name="userId">Id of user.</param>
        /// <param name="fileId">Id of the file.</param>
        /// <returns>Returns user's file by id.</returns>
        public FileSystemEntity GetUserFile(long userId, decimal fileId)
        {
            // Both ids must be greater than zero, and userId is checked first.
            Throw.IfNotGreater(userId, 0, "userId");
            Throw.IfNotGreater(fileId, 0, "fileId");
            return _repository.GetUserFile(userId, fileId);
        }

        /// <summary>
        /// Gets the user's file by name and folder id.
        /// </summary>
        /// <param name="userId">Id of user.</param>
        /// <param name="folderId">Id of the folder. Can be null when file does not locate in the folder.</param>
        /// <param name="name">Name of the file.</param>
        /// <returns>Returns user's file by name end folder id.</returns>
        public FileSystemEntity GetUserFile(long userId, decimal? folderId, string name)
        {
            // Unlike the other lookups, userId is not checked here, and a null folderId is passed
            // through for a file outside any folder.
            Throw.IfNull(name, "name");
            return _repository.GetUserFile(userId, folderId, name);
        }

        /// <summary>
        /// Gets the user's folder by id.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="folderId">The folder id.</param>
        /// <returns>Returns the file system entity.</returns>    
        public FileSystemEntity GetUserFolder(long userId, decimal folderId)
        {
            Throw.IfNotGreater(userId, 0, "userId");
            Throw.IfNotGreater(folderId, 0, "folderId");
            return _repository.GetUserFolder(userId, folderId);
        }

        /// <summary>
        /// Gets the user's folder by path.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="path">The folder path.</param>
        /// <returns>Returns the file system entity.</returns>
        public FileSystemEntity GetUserFolder(long userId, string path)
        {
            Throw.IfNotGreater(userId, 0, "userId");
            Throw.IfNull(path, "path");
            // The repository is queried with the path as returned by FolderService.AdjustPath, not
            // with the raw argument.
            var adjustedPath = FolderService.AdjustPath(path);
            return _repository.GetUserFolder(userId, adjustedPath);
        }

        /// <summary>
        /// Gets the file system entities.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="path">The folder path.</param>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="orderBy">Name of the column to order.</param>
        /// <param name="orderAsc">if set to <c>true</c> [order ASC].</param>
        /// <param name="filter">The filter.</param>
        /// <param name="fileTypes">The file types.</param>
        /// <returns>
        /// Returns file system entities.
        /// </returns>
        public PagedResult<FileSystemEntity> GetFileSystemEntities(long userId,
             string path,
             int pageNumber = 0,
             int pageSize = -1,
             string orderBy = null,
             bool orderAsc = true,
             string filter = null,
             string[] fileTypes = null)
        {
            // The folder lookup runs before the branch, so both paths require a positive userId
            // and a non-null path, even when search text is given.
            var userFolder = GetUserFolder(userId, path);

            // Non-empty search text switches to the full-text index. On that path only pageNumber
            // is passed on, and pageSize, ordering and fileTypes are not applied.
            if (!string.IsNullOrEmpty(filter))
            {
                var indexing = new IndexingService(new Uri("http://indexer.example/"), userId);
                var indexedDocuments = indexing.Find(filter, pageNumber);

                // The index returns matching documents, and the repository loads entities for
                // their ids, scoped to this user.
                return _repository.GetFileSystemEntities(userId, indexedDocuments.Select(a => a.Id).ToArray());
            }
            else
            {
                // When no folder matches the path, 0 is passed as the folder id. Filter is always
                // null or empty on this branch.
                return _repository.GetFileSystemEntities(userId,
                    userFolder != null ? userFolder.Id : 0,
                    pageNumber,
                    pageSize,
                    orderBy,
                    orderAsc,
                    filter,
                    fileTypes);
            }
        }
    }
}
