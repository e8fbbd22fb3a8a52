namespace Groupdocs.Web.UI.Contracts
{
    /// <summary>
    /// Result of an image upload: the file's URL and content type, or an error message.
    /// </summary>
    public class FileUploadResult
    {
        private string _result;
        private string _type;
        private string _message;

        public string GetResult() { return _result; }

        public void SetResults(string result) { _result = result; }

        /// <summary>
        /// The uploaded file's content type.
        /// </summary>
        public new string GetType() { return _type; }

        public void SetType(string type) { _type = type; }

        public string GetMessage() { return _message; }

        public void SetMessage(string message) { _message = message; }
    }
}
