/*
 * Removes the object at ItemPath, after mapping it through PathToStoragePath, from the task's
 * bucket. A GoogleCloudExc gives false, and any other exception propagates.
 */
using WelleTra.API.Data.Google;
using WelletraApp.Core.Exceptions;

namespace WelleTraApp.CloudDisk.Google
{
    class GoogleCloudDeleteTask : GoogleCloudTask<bool>, IDeleteTask<GoogleCloudProvider>
    {
        public GoogleCloudDeleteTask() { }
        public GoogleCloudDeleteTask(GoogleCloudProvider session, string path) : base(session, path) { }

        public override bool GetResult()
        {
            try
            {
                // The bucket comes from SetBucketName, which must be called before this.
                Session.RemoveObject(GetBucketName(), PathToStoragePath(ItemPath), false);
                return true;
            }
            catch (GoogleCloudExc e)
            {
                return false;
            }
        }
    }
}
