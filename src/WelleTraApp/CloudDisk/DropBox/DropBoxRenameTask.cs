/*
 * Renames a Dropbox file within its own folder. The new name in DestinationPath is joined to the
 * folder of ItemPath, and the old and new paths are passed to DropNet's Move. A missing session or
 * any exception gives false.
 */
using DropNet;
using WelletraApp.Core.Exceptions;
using System.IO;

namespace WelleTraApp.CloudDisk.DropBox
{
    class DropBoxRenameTask : DropBoxTask<bool>, IRenameTask<DropNetClient>
    {
        private string DestinationFilePath { get; set; }
        public DropBoxRenameTask() { }
        public DropBoxRenameTask(DropNetClient session, string path) : base(session, path) { }
        public override bool GetResult()
        {
            if (Session == null)
            {
                return false;
            }
            try
            {
                // Because the folder of the original is reused, DestinationPath is taken as a
                // name, not a full path. For ItemPath "docs/a.txt" and DestinationPath "b.txt",
                // the target is the folder docs joined with b.txt.
                string directoryPathToMovedFile = Path.GetDirectoryName(ItemPath);
                string destPath = Path.Combine(directoryPathToMovedFile, DestinationPath);
                Session.Move(PathToStoragePath(ItemPath), PathToStoragePath(destPath));
                return true;
            }
            catch
            {
                return false;
            }
        }
        public string DestinationPath
        {
            get
            {
                return DestinationFilePath;
            }
            set
            {
                DestinationFilePath = value;
            }
        }
    }

}
