using DropNet;

namespace WelleTraApp.CloudDisk.DropBox
{
    abstract class DropBoxTask<T> : StorageTask<DropNetClient, T>
    {
        public DropBoxTask() { }

        public DropBoxTask(DropNetClient session, string path) : base(session, path) { }

        /// <summary>
        /// Dropbox paths start at the root with a slash.
        /// </summary>
        public override string PathToStoragePath(string path)
        {
            return "/" + base.PathToStoragePath(path);
        }
    }
}
