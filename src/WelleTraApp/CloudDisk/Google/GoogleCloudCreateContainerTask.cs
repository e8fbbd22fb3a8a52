/*
 * Creates a folder in the task's bucket, named by ItemPath with every leading and trailing slash
 * removed. Returns false when the provider throws GoogleCloudExc.
 */
using WelleTra.API.Data.Google;
using WelletraApp.Core.Exceptions;

namespace WelleTraApp.CloudDisk.Google
{
    class GoogleCloudCreateContainerTask : GoogleCloudTask<bool>, ICreateContainerTask<GoogleCloudProvider>
    {
        public GoogleCloudCreateContainerTask() { }
        public GoogleCloudCreateContainerTask(GoogleCloudProvider session, string path) : base(session, path) { }
        public override bool GetResult()
        {
            try
            {
                // For example, "/reports/q1/" is sent as "reports/q1".
                Session.CreateFolder(GetBucketName(), ItemPath.Trim(new char[] { '/' }));
                return true;
            }
            catch (GoogleCloudExc ex)
            {
                return false;
            }
        }
    }
}
