using System;

namespace WelletraApp.Core.Exceptions
{
    /// <summary>
    /// A call to Google Cloud Storage failed.
    /// </summary>
    public class GoogleCloudExc : Exception
    {
        public GoogleCloudExc(string message, Exception inner = null) : base(message, inner) { }
    }
}
