using System;
using System.Collections.Generic;
using System.IO;

namespace Groupdocs.Storage
{
    /// <summary>
    /// A file or folder of a storage
    /// </summary>
    public class StorageEntity
    {
        /// <summary>
        /// Name of the file or folder (no path)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// True for a folder
        /// </summary>
        public bool IsDirectory { get; set; }
    }

    /// <summary>
    /// A storage of files addressed by relative paths
    /// </summary>
    public interface IFileStorage
    {
        /// <summary>
        /// Maps a relative path to the local path of the file
        /// </summary>
        string MapFilePath(string path);

        bool FileExists(string path);

        bool FolderExists(string path);

        void CreateFolder(string path);

        /// <summary>
        /// Opens the file for reading; null when the file is missing
        /// </summary>
        Stream GetFile(string path);

        /// <summary>
        /// Writes the stream to the file, replacing it, and creates its folder
        /// </summary>
        void AddFile(string path, Stream contents);

        void MoveFile(string sourcePath, string destPath);

        void DeleteFile(string path);

        void DeleteFolder(string path);

        /// <summary>
        /// Last write time (UTC) of the file
        /// </summary>
        DateTime GetFileDateTime(string path);

        /// <summary>
        /// Files and folders directly in the folder; empty for a missing folder
        /// </summary>
        IList<StorageEntity> ListEntities(string path);
    }
}
