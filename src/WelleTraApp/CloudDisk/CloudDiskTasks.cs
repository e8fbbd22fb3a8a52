/*
 * Entry point for the cloud-disk operations: each method builds the provider-specific task for a
 * session and an item path, sets the task's extra inputs through its interface and returns the
 * task's GetResult. Dropbox operations need only a session, while Google Cloud operations also
 * need a bucket, which InBucket sets before anything else.
 */
using System.IO;
using DropNet;
using WelleTra.API.Data.Google;
using WelleTraApp.CloudDisk.DropBox;
using WelleTraApp.CloudDisk.Google;

namespace WelleTraApp.CloudDisk
{
    /// <summary>
    /// Creates the cloud-disk tasks for a session and an item path, sets their arguments and runs them.
    /// </summary>
    public static class CloudDiskTasks
    {
        public static bool Rename(DropNetClient session, string itemPath, string destinationPath)
        {
            // Typed as the interface, so only the inputs the rename contract declares are set
            // here.
            IRenameTask<DropNetClient> task = new DropBoxRenameTask(session, itemPath);
            task.DestinationPath = destinationPath;
            return task.GetResult();
        }

        public static bool RenameFolder(DropNetClient session, string itemPath, string destinationFolderPath, bool isMove)
        {
            IReNameFolderTask<DropNetClient> task = new DropBoxRenameFolderTask(session, itemPath);
            task.DestinationFolderPath = destinationFolderPath;
            task.isMove = isMove;
            return task.GetResult();
        }

        public static bool CopyMove(GoogleCloudProvider session, string bucket, string itemPath, string destinationFolderPath, bool isMove)
        {
            ICopyMoveTask<GoogleCloudProvider> task = InBucket(new GoogleCloudCopyMoveTask(session, itemPath), bucket);
            task.DestinationFolderPath = destinationFolderPath;
            task.isMove = isMove;
            return task.GetResult();
        }

        public static bool CreateContainer(GoogleCloudProvider session, string bucket, string itemPath)
        {
            ICreateContainerTask<GoogleCloudProvider> task = InBucket(new GoogleCloudCreateContainerTask(session, itemPath), bucket);
            return task.GetResult();
        }

        public static bool Delete(GoogleCloudProvider session, string bucket, string itemPath)
        {
            IDeleteTask<GoogleCloudProvider> task = InBucket(new GoogleCloudDeleteTask(session, itemPath), bucket);
            return task.GetResult();
        }

        public static bool Upload(GoogleCloudProvider session, string bucket, string itemPath, Stream data)
        {
            IUploadTask<GoogleCloudProvider> task = InBucket(new GoogleCloudUploadTask(session, itemPath), bucket);
            // The stream is handed over as is; this method neither rewinds nor disposes it.
            task.DataStreamToUpload = data;
            return task.GetResult();
        }

        /// <summary>
        /// Returns the same instance with its own type, so the caller can still assign it to the
        /// matching task interface; the constraint limits it to Google Cloud tasks with a bool
        /// result.
        /// </summary>
        private static T InBucket<T>(T task, string bucket) where T : GoogleCloudTask<bool>
        {
            task.SetBucketName(bucket);
            return task;
        }
    }
}
