/*
 * Looks up, lists, sizes and removes a user's folders and the shared copies of folders, turning
 * every DataException into a GroupdocsCoreException that keeps the original as its inner
 * exception. Folders are found by user id and path or by folder id. A shared copy is a folder row
 * whose SharedFolderId holds the id of the folder it mirrors, so the sharer and removal queries
 * filter on that column. The path-based subfolder lookup resolves the path to a folder first and
 * then calls the id-based overload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public class FolderRepository : EntitiesRepository<Folder>, IFolderRepository
    {
        public FolderRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Returns null when no folder of this user has the path; the query has no ordering, so if
        /// several rows match, which one comes back is not fixed.
        /// </summary>
        public Folder Get(long userId, string path)
        {

            try
            {
                // create request
                var query = from item in _context.Folders
                            where item.UserId == userId && item.Path == path
                            select item;

                return query.FirstOrDefault();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("DB error", ex);
            }
        }
        

		public Folder[] GetSubfolders(long userId, string path)
		{
			try
			{
				Folder parent = this.Get(userId, path);
                // An unknown path gives an empty array rather than null, so callers can loop over
                // the result without a null check.
                return parent != null ? this.GetSubfolders(parent.Id):new Folder[0];
			}
			catch (DataException ex)
			{
				throw new GroupdocsCoreException("DB error", ex);
			}
		}

        public Folder[] GetSubfolders(decimal folderId)
        {
            try
            {
                // Matches on ParentId only, so just the direct children come back, not deeper
                // descendants.
                return (from item in _objectSet where item.ParentId == folderId select item).ToArray();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("DB error", ex);
            }
        }


        /// <summary>
        /// Has no path filter: every folder of the user tied to the given storage preferences is
        /// returned, or an empty array if none.
        /// </summary>
        public Folder[] GetStorageFolders(long userId, decimal storagePreferencesId)
        {

            try
            {
                // create request
                var query = from item in _objectSet
                            where item.UserId == userId && item.StoragePreferencesId == storagePreferencesId
                            select item;
                return query.ToArray();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("DB error", ex);
            }
        }

        public User[] GetSharers(decimal folderId)
        {
            try
            {
                // The join maps each shared copy of the folder to the user who owns it, so a user
                // holding two copies appears twice in the result.
                var query = from f in _context.Folders
                            join u in _context.Users on f.UserId equals u.Id
                            where f.SharedFolderId == folderId
                            select u;
                return query.ToArray();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("DB error", ex);
            }
        }

        public bool RemoveShared(decimal folderId)
        {
            try
            {
                var query = from item in _objectSet
                            where item.SharedFolderId == folderId
                            select item;
                // Deletes the copies of every user at once; the result is whatever the query-based
                // Remove overload reports.
                return this.Remove(query);
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("DB error", ex);
            }
        }

        public bool RemoveShared(long userId, decimal folderId)
        {
            try
            {
                var query = from item in _objectSet
                            where item.UserId == userId && item.SharedFolderId == folderId
                            select item;
                var sharedFolder = query.FirstOrDefault();
                // A user who holds no copy of the folder counts as success: true comes back
                // without Remove being called.
                return sharedFolder == null || this.Remove(sharedFolder);
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("DB error", ex);
            }
        }

        public bool IsShared(long userId, string path)
        {
            try
            {
                var query = from f in _objectSet
                            where f.UserId == userId && (f.SharedFolderId != null && f.Path == path)
                            select f;
                // Only shared copies match, so a user's own folder at this path with no
                // SharedFolderId gives false.
                return query.Any();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("DB error", ex);
            }
        }

        public long GetFolderSize(long userId, string path)
        {
            try
            {
                // The trailing slash keeps sibling folders out: for path "docs", "docs" and
                // "docs/a" are counted but "docs2" is not. The root (empty path) takes every folder.
                string folderPath = string.IsNullOrEmpty(path) ? string.Empty : string.Format("{0}/", path);
                // For user 7 and path "docs", the documents in folders "docs" and "docs/a/b" are
                // summed, while those in "docs2" are left out.
                var query = from folder in _context.Folders
                            join file in _context.Documents on folder.Id equals file.FolderId
                            where folder.UserId == userId &&
                                  (folder.Path == path || folder.Path.StartsWith(folderPath))
                            select file;
                // Documents with no recorded size count as zero, and so does a folder without documents.
                return query.Sum(f => (long?)(f.Size ?? 0)) ?? 0;
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException(String.Format("DB error"), ex);
            }
        }
    }
}
