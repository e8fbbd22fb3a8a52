using System;
using System.Data;
using System.Linq;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    /// <summary>
    /// File system entity repository
    /// </summary>
    public class FileSystemEntityRepository : EntitiesRepository<FileSystemEntity>, IFileSystemEntityRepository
    {       
        /// <summary>
        ///  Initializes a new instance of the EntitiesRepository class. 
        /// </summary>
        /// <param name="context">data context for database read/write operations</param>
        public FileSystemEntityRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets user file
        /// </summary>
        /// <param name="userId">User id</param>
        /// <param name="fileId">File id</param>
        /// <returns>Returns file</returns>
        public FileSystemEntity GetUserFile(long userId, decimal fileId)
        {
            try
            {
                return _objectSet.Where(f => f.UserId == userId && f.Id == fileId && !f.IsFolder).FirstOrDefault();
            }
            catch (DataException e)
            {
                // Only DataException is wrapped. Other exceptions propagate unchanged. Null is
                // returned when no file matches.
                throw new GroupdocsCoreException("Can't get user file", e);
            }
        }


        /// <summary>
        /// Get root or folder file
        /// </summary>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Folder id. Null if root folder will be used</param>
        /// <param name="name">File name</param>
        /// <returns>Returns file</returns>
        public FileSystemEntity GetUserFile(long userId, decimal? folderId, string name)
        {
            try
            {
                // A null folderId stands for the root: the user's folder with no parent. The first
                // row found is returned.
                return _objectSet.Where(f => f.UserId == userId && (folderId == null ? _context.Folders.Any(folder => folder.UserId == userId && folder.Id == f.ParentFolderId && folder.ParentId == null) : f.ParentFolderId == folderId) && !f.IsFolder && f.Name == name).FirstOrDefault();
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Can't get user file", e);
            }
        }

        /// <summary>
        /// Gets user folder
        /// </summary>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Folder id</param>
        /// <returns>Returns file</returns>
        public FileSystemEntity GetUserFolder(long userId, decimal folderId)
        {
            try
            {
                return _objectSet.Where(f => f.UserId == userId && f.Id == folderId && f.IsFolder).FirstOrDefault();
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Can't get user folder", e);
            }
        }

        /// <summary>
        /// Gets user folder
        /// </summary>
        /// <param name="userId">User id</param>
        /// <param name="path">Folder path</param>
        /// <returns>Returns file</returns>
        public FileSystemEntity GetUserFolder(long userId, string path)
        {
            try
            {
                return _objectSet.Where(f => f.UserId == userId && f.IsFolder && f.Path == path).FirstOrDefault();
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Can't get user folder", e);
            }
        }

        /// <summary>
        /// Gets list of FileSystemEntities
        /// </summary>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Folder id</param>
        /// <param name="pageNumber">Page number. Zero-based.</param>
        /// <param name="pageSize">Page size</param>
        /// <param name="orderBy">Order by field</param>
        /// <param name="orderAsc">Order direction</param>
        /// <returns>Returns list of FileSystemEntities</returns>
        public PagedResult<FileSystemEntity> GetFileSystemEntities(long userId, decimal folderId, int pageNumber, int pageSize, string orderBy, bool orderAsc, string filter = null, string[] fileTypes = null)
        {
            try
            {
                // A null fileTypes array means no type filter. Entries are lowercased before they
                // are compared with the stored FileType.
                fileTypes = (fileTypes ?? new string[0]).Select(x => x.ToLower()).ToArray();
                // Folders always pass the file-type filter. Entries with a null or empty name are
                // never listed. A null filter means no name filter.
                var fileEntitiesQuery = _objectSet.Where(fse => (fse.UserId == userId && fse.ParentFolderId == folderId) && (!string.IsNullOrEmpty(fse.Name)) && (filter == null || fse.Name.Contains(filter)) && (fse.IsFolder || !fileTypes.Any() || fileTypes.Contains(fse.FileType)));

                // A folderId of 0 stands for the top level. Any other id gets shared documents
                // only when it is one of this user's folders with no parent.
                var appendShared = folderId != 0 ? _context.Folders.Any(folder => folder.UserId == userId && folder.Id == folderId && folder.ParentId == null) : true;

                if (appendShared)
                {
                    // This selects documents shared with the user: a DocumentUsers row for this
                    // user, the entity's UserId equal to the user, an owner other than the user,
                    // and Full access. Folders are excluded, and the name and type filters apply
                    // without the folder exception.
                    var fileEntitiesSharedWithUserQuery = _context.DocumentUsers.Join(_context.FileSystemEntities, du => du.DocumentId, fse => fse.Id, (du, fse) => new { du = du, fse = fse })
                                            .Where(fse => fse.du.UserId == userId && fse.du.UserId == fse.fse.UserId && !fse.fse.IsFolder && fse.fse.OwnerId != userId && fse.fse.Access == StorageEntityAccessLevel.Full &&
                                                            (filter == null || fse.fse.Name.Contains(filter)) &&
                                                            (!fileTypes.Any() || fileTypes.Contains(fse.fse.FileType)))
                                            .Select(fse => fse.fse);

                    // Union drops duplicates, so a document that is both in the folder and shared
                    // appears once.
                    fileEntitiesQuery = fileEntitiesQuery.Union(fileEntitiesSharedWithUserQuery);
                }

                // The count is taken before paging, so it covers all pages.
                var totalCount = fileEntitiesQuery.Count();

                // building ordering
                fileEntitiesQuery = fileEntitiesQuery.AsQueryable().OrderByDescending("IsFolder");
                // Folders always come first. orderBy names a property. When it is empty, rows keep
                // only the folders-first order.
                if (!string.IsNullOrEmpty(orderBy))
                {
                    if (orderAsc == true)
                    {
                        fileEntitiesQuery = ((IOrderedQueryable<FileSystemEntity>)fileEntitiesQuery).ThenBy(orderBy);
                    }
                    else
                    {
                        fileEntitiesQuery = ((IOrderedQueryable<FileSystemEntity>)fileEntitiesQuery).ThenByDescending(orderBy);
                    }                    
                }

                // building pagination
                if (pageNumber >= 0 && pageSize > 0)
                {
                    // With pageNumber 2 and pageSize 20, rows 41 to 60 are returned. A negative
                    // page or a size of zero or less returns every row.
                    fileEntitiesQuery = fileEntitiesQuery.Skip(pageNumber * pageSize).Take(pageSize);
                }

                var entities = fileEntitiesQuery.ToArray();

                return new PagedResult<FileSystemEntity>()
                {
                    Count = totalCount,
                    Entities = entities
                };                
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Can't obtain file system entities list", e);
            }
        }

        /// <summary>
        /// Gets list of FileSystemEntities
        /// </summary>
        /// <param name="userId">User id</param>
        /// <param name="fileIds">filesId be returned.</param>
        /// <returns>Returns list of FileSystemEntities</returns>
        public PagedResult<FileSystemEntity> GetFileSystemEntities(long userId, decimal[] fileIds)
        {
            try
            {               
                // Ids that are missing, belong to folders or are owned by someone else are
                // skipped. A repeated id yields its entity once per repeat.
                var fileEntities = _objectSet.Join(fileIds, fse => fse.Id, fileId => fileId, (fse, id) => new {  fse = fse,id = id}) 
                                                        .Where(fse => fse.fse.OwnerId == userId && !fse.fse.IsFolder)
                                                        .Select(fse => fse.fse);
               
                // Count and ToArray each run the query separately.
                return new PagedResult<FileSystemEntity>()
                {
                    Count = fileEntities.Count(),
                    Entities = fileEntities.ToArray()
                };
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Can't obtain file system entities list", e);
            }
        }
    }
}
