/*
 * Uploads the stream in DataStreamToUpload to the task's bucket, under the name PathToStoragePath
 * gives for ItemPath. Both the stream and the bucket name must be set before GetResult, and only a
 * GoogleCloudExc is turned into false.
 */
using System.IO;
using WelleTra.API.Data.Google;
using WelletraApp.Core.Exceptions;

namespace WelleTraApp.CloudDisk.Google
{
    class GoogleCloudUploadTask : GoogleCloudTask<bool>, IUploadTask<GoogleCloudProvider>
    {
        private Stream dataStream;

        public GoogleCloudUploadTask() { }
        public GoogleCloudUploadTask(GoogleCloudProvider session, string path) : base(session, path) { }

        public Stream DataStreamToUpload
        {
            get { return dataStream; }
            set { dataStream = value; }
        }

        public override bool GetResult()
        {
            try
            {
                var fileName = PathToStoragePath(ItemPath);
                // The stream is passed on as it is; its position is not reset here.
                Session.Upload(DataStreamToUpload, GetBucketName(), fileName);
                return true;
            }
            catch(GoogleCloudExc e)
            {
                return false;
            }
        }
    }
}
