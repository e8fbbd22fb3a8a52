using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Groupdocs.Data;
namespace Groupdocs.Core
{
    /// <summary>
    /// Provides methods to handle folders.
    /// </summary>
	public class FolderService : ServiceBase<IFolderRepository>, IFolderService
	{
		/// <summary>
		/// Initializes service with specified repository.
		/// </summary>
        /// <param name="repository">Folder repository.</param>
		public FolderService(IFolderRepository repository) : base(repository)
		{
		}

		/// <summary>
		/// Gets folder with specified id.
		/// </summary>
        /// <param name="folderId">Folder id.</param>
		public Folder GetFolder(decimal folderId)
		{
			return _repository.Get(folderId);
		}

		/// <summary>
		/// Gets user folder by specified path.
		/// </summary>
        /// <param name="userId">User Id.</param>
		/// <param name="path">User folder path.</param>
		public Folder GetFolder(long userId, string path)
		{
			// Stored paths are normalised by AddFolder and UpdateFolder, so the lookup path must
			// go through the same AdjustPath before comparing.
			string adjustedPath = AdjustPath(path);
			return _repository.Get(userId, adjustedPath);
		}

		/// <summary>
		/// Gets subfolder with specified name.
		/// </summary>
        /// <param name="userId">User Id.</param>
		/// <param name="folderId">Id of parent folder.</param>
		/// <param name="name">Name of subfolder in storage.</param>
		public Folder GetSubfolder(long userId, decimal folderId, string name)
		{
			Folder parent = _repository.Get(folderId);
			// Path.Combine puts the platform separator between parent.Path and name, and returns
			// name unchanged when name is rooted; AdjustPath then gives the stored slash form.
			string path = Path.Combine(parent.Path, name);
			return _repository.Get(userId, AdjustPath(path));
		}

		/// <summary>
		/// Gets all subfolders in specified folder.
		/// </summary>
        /// <param name="userId">User Id.</param>
		/// <param name="path">Path to parent folder.</param>
		public Folder[] GetSubfolders(long userId, string path)
		{
			string adjustedPath = AdjustPath(path);
			return _repository.GetSubfolders(userId, adjustedPath);
		}

        /// <summary>
		/// Gets all subfolders in specified folder.
		/// </summary>
        /// <param name="parentId">Parent folder Id.</param>
		/// <returns>Subfolders.</returns>
        public Folder[] GetSubfolders(decimal parentId)
		{
		    return _repository.GetSubfolders(parentId);
		}

		/// <summary>
		/// Gets all folders for specified storage preferences object.
		/// </summary>
		public Folder[] GetStorageFolders(long userId, decimal storagePreferencesId)
		{
			return _repository.GetStorageFolders(userId, storagePreferencesId);
		}

		/// <summary>
		/// Gets folder sharers list
		/// </summary>
        /// <param name="folderId">Folder Id.</param>
		/// <returns>Folder sharers list.</returns>
		public User[] GetFolderSharers(decimal folderId)
		{
			return _repository.GetSharers(folderId);
		}

		/// <summary>
		/// Adds folder.
		/// </summary>
        /// <param name="folder">Folder to be added.</param>
		public bool AddFolder(Folder folder)
		{
			folder.Path = AdjustPath(folder.Path);
			// Both stamps get the same UTC instant, so a new folder starts with CreatedOn equal to
			// ModifiedOn.
			folder.CreatedOn = folder.ModifiedOn = DateTime.Now.ToUniversalTime();
			return _repository.Add(folder);
		}

		/// <summary>
		/// Updates folder.
		/// </summary>
        /// <param name="folder">Folder to be updated.</param>
		public bool UpdateFolder(Folder folder)
		{
			// The path is normalised again so an edited path stays comparable with lookups.
			// ModifiedOn is not touched here.
			folder.Path = AdjustPath(folder.Path);
			return _repository.Update(folder);
		}

		/// <summary>
		/// Removes folder with specified id.
		/// </summary>
        /// <param name="folderId">Folder id.</param>
		public bool RemoveFolder(decimal folderId)
		{
			// The id lookup goes through GetFolder, and its result is passed to Remove as is.
			Folder folder = GetFolder(folderId);
			return _repository.Remove(folder);
		}

		/// <summary>
		/// Removes user folder with specified path from storage.
		/// </summary>
        /// <param name="userId">User Id.</param>
		/// <param name="path">Path to folder.</param>
		public bool RemoveFolder(long userId, string path)
		{
			// GetFolder normalises the path before the lookup, so callers may pass either slash
			// style.
			Folder folder = GetFolder(userId, path);
			return _repository.Remove(folder);
		}

		/// <summary>
		/// Removes shared folder.
		/// </summary>
        /// <param name="folderId">Folder Id.</param>
		public bool RemoveSharedFolder(decimal folderId)
		{
			return _repository.RemoveShared(folderId);
		}

		/// <summary>
		/// Removes shared folder.
		/// </summary>
        /// <param name="userId">User Id.</param>
        /// <param name="folderId">Folder Id.</param>
		public bool RemoveSharedFolder(long userId, decimal folderId)
		{
			return _repository.RemoveShared(userId, folderId);
		}

		/// <summary>
		/// Determines if specified folder is shared to other user.
		/// </summary>
        /// <param name="userId">User Id.</param>
		/// <param name="path">Folder path.</param>
		public bool IsSharedFolder(long userId, string path)
		{
			// The path goes to the repository without AdjustPath, so callers must pass it in the
			// stored form.
			return _repository.IsShared(userId, path);
		}

		/// <summary>
		/// Gets folder size.
		/// </summary>
        /// <param name="userId">User Id.</param>
		/// <param name="path">Folder path.</param>
		public long GetFolderSize(long userId, string path)
		{
			// The path is passed without AdjustPath, so it must already be in the stored form.
			return _repository.GetFolderSize(userId, path);
		}

        /// <summary>
        /// Each match is a run of '/' with an optional run of '\' after it, or the reverse.
        /// Example: "a\/b//c" becomes "a/b/c".
        /// </summary>
        private static Regex _slashAdjustmentRegex = new Regex(@"(/+)(\\+)?|(\\+)(/+)?", RegexOptions.Compiled);

        /// <summary>
        /// Adjusts given folder path.
        /// </summary>
        /// <param name="path">Path for adjusteing.</param>
        /// <returns>Adjusted path.</returns>
        public static string AdjustPath(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Trimming drops leading and trailing slashes, so "/docs/" and "docs" both become
                // "docs" and "/" becomes empty.
                return _slashAdjustmentRegex.Replace(path, "/").Trim('/');
            }
            // Null and empty input both give the empty string, which is also what a bare "/"
            // becomes.
            return string.Empty;
        }
	}
}
