/*
 * Implements the storage contract on the local file system under one root folder. Every method
 * first turns its relative path into a local one through MapFilePath, then calls the System.IO
 * file or directory API. Writes and moves create missing parent folders, and folder deletion and
 * listing treat a missing folder as empty rather than failing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Groupdocs.Storage
{
    /// <summary>
    /// File storage over a local folder
    /// </summary>
    public class LocalFileStorage : IFileStorage
    {
        private readonly string _rootFolder;

        /// <summary>
        /// Intializes the object
        /// </summary>
        /// <param name="rootFolder">Folder holding the files</param>
        /// <param name="subFolder">Optional sub-folder of the root to work in</param>
        public LocalFileStorage(string rootFolder, string subFolder)
        {
            // With a sub-folder given, every path resolves inside root/subFolder instead of the
            // root.
            _rootFolder = string.IsNullOrEmpty(subFolder) ? rootFolder : Path.Combine(rootFolder, subFolder);
        }

        public string MapFilePath(string path)
        {
            // Leading slashes are stripped because Path.Combine returns a rooted second argument
            // unchanged. For example, "/a/b.txt" becomes the root plus "a/b.txt". A null path maps
            // to the root itself.
            return Path.Combine(_rootFolder, (path ?? string.Empty).TrimStart('/', '\\'));
        }

        public bool FileExists(string path)
        {
            return File.Exists(MapFilePath(path));
        }

        public bool FolderExists(string path)
        {
            return Directory.Exists(MapFilePath(path));
        }

        public void CreateFolder(string path)
        {
            Directory.CreateDirectory(MapFilePath(path));
        }

        public Stream GetFile(string path)
        {
            string localPath = MapFilePath(path);
            if (!File.Exists(localPath))
            {
                return null;
            }

            // The caller owns the stream and must dispose it; the sharing flags let other handles
            // write or delete the file while it is read.
            return new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
        }

        public void AddFile(string path, Stream contents)
        {
            string localPath = MapFilePath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            using (var file = new FileStream(localPath, FileMode.Create, FileAccess.Write))
            {
                // Copies from the stream's current position onward; FileMode.Create has already
                // emptied any existing file.
                contents.CopyTo(file);
            }
        }

        public void MoveFile(string sourcePath, string destPath)
        {
            string localDest = MapFilePath(destPath);
            Directory.CreateDirectory(Path.GetDirectoryName(localDest));
            if (File.Exists(localDest))
            {
                // File.Move does not replace an existing destination, so that file is deleted
                // first.
                File.Delete(localDest);
            }

            File.Move(MapFilePath(sourcePath), localDest);
        }

        public void DeleteFile(string path)
        {
            File.Delete(MapFilePath(path));
        }

        public void DeleteFolder(string path)
        {
            string localPath = MapFilePath(path);
            if (Directory.Exists(localPath))
            {
                Directory.Delete(localPath, true);
            }
        }

        public DateTime GetFileDateTime(string path)
        {
            return File.GetLastWriteTimeUtc(MapFilePath(path));
        }

        public IList<StorageEntity> ListEntities(string path)
        {
            var folder = new DirectoryInfo(MapFilePath(path));
            if (!folder.Exists)
            {
                return new List<StorageEntity>();
            }

            // Returns names only; a folder is recognized by its DirectoryInfo type.
            return folder.GetFileSystemInfos()
                .Select(info => new StorageEntity { Name = info.Name, IsDirectory = info is DirectoryInfo })
                .ToList();
        }
    }
}
