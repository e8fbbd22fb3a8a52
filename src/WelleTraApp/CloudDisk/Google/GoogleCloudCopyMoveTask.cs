/*
 * Copies an object inside one Google Cloud bucket, from ItemPath to DestinationFolderPath. The
 * bucket name set on the base task is used for both source and target. The isMove flag picks the
 * call: when true, both paths go through FolderToStoragePath and CopyFolder is used; when false,
 * they go through PathToStoragePath and CopyFile is used.
 */
using WelleTra.API.Data.Google;
using WelletraApp.Core.Exceptions;

namespace WelleTraApp.CloudDisk.Google
{
    class GoogleCloudCopyMoveTask : GoogleCloudTask<bool>, ICopyMoveTask<GoogleCloudProvider>
    {
        private bool IsMove { get; set; }
        private string Dest { get; set; }
        public GoogleCloudCopyMoveTask() { }
        public GoogleCloudCopyMoveTask(GoogleCloudProvider session, string path) : base(session, path) { }
        public override bool GetResult()
        {
            try
            {
                if (isMove)
                {
                    Session.CopyFolder(GetBucketName(), FolderToStoragePath(ItemPath), GetBucketName(), FolderToStoragePath(Dest));
                }
                else
                {
                    Session.CopyFile(GetBucketName(), PathToStoragePath(ItemPath), GetBucketName(), PathToStoragePath(Dest));
                }
                return true;
            }
            catch (GoogleCloudExc e)
            {
                // Only GoogleCloudExc is turned into false; any other exception reaches the
                // caller.
                return false;
            }
        }

        public string DestinationFolderPath
        {
            get { return Dest; }
            set { Dest = value; }
        }

        public bool isMove
        {
            get { return IsMove; }
            set { IsMove = value; }
        }

    }
}
