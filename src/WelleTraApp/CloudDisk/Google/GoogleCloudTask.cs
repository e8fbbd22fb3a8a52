/*
 * Base for Google Cloud tasks. It holds the bucket name that derived tasks read through
 * GetBucketName, so SetBucketName has to run before GetResult, and it shortens trivial folder
 * paths.
 */
using WelleTra.API.Data.Google;
using WelletraApp.Core.Exceptions;

namespace WelleTraApp.CloudDisk.Google
{
    abstract class GoogleCloudTask<T> : StorageTask<GoogleCloudProvider, T>
    {
        private string bucketName;

        public GoogleCloudTask() { }

        public GoogleCloudTask(GoogleCloudProvider session, string path) : base(session, path) { }

        public override string FolderToStoragePath(string path)
        {
            string result = base.FolderToStoragePath(path);
            // A result with zero or one character, such as "/", becomes an empty string.
            if (result.Length <= 1)
            {
                return string.Empty;
            }
            return result;
        }

        public string GetBucketName()
        {
            return bucketName;
        }

        public void SetBucketName(string name)
        {
            bucketName = name;
        }
    }
}
