/*
 * Names the service methods by the last URL segment of a request. It also holds the product name
 * and a fixed HTML reply for unknown requests.
 */
namespace Groupdocs.Web.UI.Assembly.Module
{
    /// <summary>
    /// Service method names (the last URL segment) and fixed replies.
    /// </summary>
    public static class AssemblyConstants
    {
        public const string GetDocumentFields = "GetDocumentFields";
        public const string AddQuestionnaire = "AddQuestionnaire";
        public const string CreateQuestionnaire = "CreateQuestionnaire";
        public const string GetQuestionnaireFields = "GetQuestionnaireFields";
        public const string MergeQuestionnaire = "MergeQuestionnaire";
        public const string GetUploadFileUrl = "GetUploadFileUrl";
        /// <summary>
        /// The URL segment is "Upload", not the constant's name "UploadFile".
        /// </summary>
        public const string UploadFile = "Upload";
        public const string ViewDocument = "ViewDocument";
        public const string GetImageUrls = "GetImageUrls";
        public const string GetDocumentPage = "GetDocumentPage";
        public const string GetTemplateEditorFields = "GetTemplateEditorFields";
        public const string SaveTemplate = "SaveTemplate";
        /// <summary>
        /// This is the product name, not a method name.
        /// </summary>
        public const string Product = "Assembly";
        /// <summary>
        /// The response body for a request that matches no method.
        /// </summary>
        public const string Error404Html = "<h1>404 Not Found</h1>";
    }
}
