/*
 * Transfers files between two storages by streaming each file from the source into the
 * destination. A move is a copy followed by deletion from the source. MoveFolder repeats this
 * recursively over a folder tree, merging it into the destination.
 */
using System;
using System.IO;

namespace Groupdocs.Storage
{
    /// <summary>
    /// Moves and copies files from one storage to another
    /// </summary>
    public class StorageMediator
    {
        private readonly IFileStorage _source;
        private readonly IFileStorage _destination;

        public StorageMediator(IFileStorage source, IFileStorage destination)
        {
            _source = source;
            _destination = destination;
        }

        public void CopyFile(string sourcePath, string destPath)
        {
            using (Stream stream = _source.GetFile(sourcePath))
            {
                if (stream == null)
                {
                    // GetFile returns null for a missing file, so the miss is reported here rather
                    // than passed to AddFile.
                    throw new FileNotFoundException("File not found in the source storage", sourcePath);
                }

                _destination.AddFile(destPath, stream);
            }
        }

        public void MoveFile(string sourcePath, string destPath)
        {
            CopyFile(sourcePath, destPath);
            _source.DeleteFile(sourcePath);
        }

        /// <summary>
        /// Moves every file of the folder, merging with the destination folder
        /// </summary>
        /// <param name="overwrite">Replace the files the destination already has</param>
        public void MoveFolder(string sourcePath, string destPath, bool overwrite)
        {
            foreach (var entity in _source.ListEntities(sourcePath))
            {
                string source = Path.Combine(sourcePath, entity.Name);
                string dest = Path.Combine(destPath, entity.Name);

                if (entity.IsDirectory)
                {
                    MoveFolder(source, dest, overwrite);
                }
                else if (overwrite || !_destination.FileExists(dest))
                {
                    MoveFile(source, dest);
                }
            }

            // Ensures an empty source folder still yields a destination folder.
            if (!_destination.FolderExists(destPath))
            {
                _destination.CreateFolder(destPath);
            }

            // Files skipped because the destination already has them are still in the source at
            // this point. With a recursive DeleteFolder, as in LocalFileStorage, they are removed
            // without being moved.
            _source.DeleteFolder(sourcePath);
        }
    }
}
