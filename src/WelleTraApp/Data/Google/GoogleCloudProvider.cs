using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;
using Google;
using Google.Cloud.Storage.V1;
using WelletraApp.Core.Exceptions;

namespace WelleTra.API.Data.Google
{
    /// <summary>
    /// Objects in Google Cloud Storage buckets, through the Cloud Storage client library. The endpoint
    /// is the appSettings key "GoogleCloudStorageUri" unless one is given; an endpoint given either way
    /// is called without credentials, none means Google with the application's default credentials.
    /// Every failed call throws GoogleCloudExc.
    /// </summary>
    public class GoogleCloudProvider
    {
        private readonly StorageClient client;

        public GoogleCloudProvider() : this(ConfigurationManager.AppSettings["GoogleCloudStorageUri"]) { }

        public GoogleCloudProvider(string baseUri)
        {
            client = new StorageClientBuilder { BaseUri = baseUri, UnauthenticatedAccess = baseUri != null }.Build();
        }

        public void CopyFile(string srcBucket, string srcObject, string dstBucket, string dstObject)
        {
            Call(() => client.CopyObject(srcBucket, srcObject, dstBucket, dstObject));
        }

        /// <summary>
        /// Copies every object whose name starts with srcPrefix, keeping the rest of its name.
        /// </summary>
        public void CopyFolder(string srcBucket, string srcPrefix, string dstBucket, string dstPrefix)
        {
            Call(() =>
            {
                foreach (var item in client.ListObjects(srcBucket, srcPrefix).ToList())
                {
                    client.CopyObject(srcBucket, item.Name, dstBucket, dstPrefix + item.Name.Substring(srcPrefix.Length));
                }
            });
        }

        /// <summary>
        /// A folder is an empty object named with a trailing slash.
        /// </summary>
        public void CreateFolder(string bucket, string folderPath)
        {
            Call(() => client.UploadObject(bucket, folderPath + "/", null, new MemoryStream()));
        }

        /// <summary>
        /// Removes the object, or with recursive every object whose name starts with objectName.
        /// </summary>
        public void RemoveObject(string bucket, string objectName, bool recursive)
        {
            Call(() =>
            {
                var names = recursive ? client.ListObjects(bucket, objectName).Select(o => o.Name).ToList() : new[] { objectName }.ToList();
                names.ForEach(name => client.DeleteObject(bucket, name));
            });
        }

        public void Upload(Stream data, string bucket, string objectName)
        {
            Call(() => client.UploadObject(bucket, objectName, null, data));
        }

        private static void Call(Action call)
        {
            try
            {
                call();
            }
            catch (GoogleApiException e)
            {
                throw new GoogleCloudExc(e.Message, e);
            }
            catch (HttpRequestException e)
            {
                throw new GoogleCloudExc(e.Message, e);
            }
        }
    }
}
