namespace WelleTraApp.CloudDisk
{
    /// <summary>
    /// One operation on a cloud disk: the provider's session, the item it works on and its result.
    /// </summary>
    public abstract class StorageTask<TSession, TResult>
    {
        protected StorageTask() { }

        protected StorageTask(TSession session, string path)
        {
            Session = session;
            ItemPath = path;
        }

        public TSession Session { get; set; }

        public string ItemPath { get; set; }

        public abstract TResult GetResult();

        /// <summary>
        /// Storage form of a path: forward slashes and no leading slash.
        /// </summary>
        public virtual string PathToStoragePath(string path)
        {
            return path.Replace('\\', '/').TrimStart('/');
        }

        /// <summary>
        /// Storage form of a folder: the storage path with one trailing slash, so the root is "/".
        /// </summary>
        public virtual string FolderToStoragePath(string path)
        {
            return PathToStoragePath(path).TrimEnd('/') + "/";
        }
    }
}
