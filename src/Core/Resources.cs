/*
 * Holds exception message texts as read-only static string properties, with one nested class for a
 * data access error. Each getter returns a fixed English literal, so the text does not vary with
 * culture and no resource file is read. Each call to a getter returns the same literal.
 */
namespace Groupdocs.Core
{
    /// <summary>
    /// Messages of the exceptions the repositories raise.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Most names begin with ErrorRepository, and each returned sentence names the operation
        /// that failed.
        /// </summary>
        public static string ErrorRepositoryAddDocumentTag { get { return "Failed to add a tag to the document."; } }
        public static string ErrorRepositoryFindTag { get { return "Failed to find the tag."; } }
        public static string ErrorRepositoryGetAllSubscriptions { get { return "Failed to get the subscriptions."; } }
        public static string ErrorRepositoryGetDocumentTags { get { return "Failed to get the tags of the document."; } }
        public static string ErrorRepositoryGetPrimaryUserEmail { get { return "Failed to get the primary e-mail of the user."; } }
        public static string ErrorRepositoryGetUserEmail { get { return "Failed to get the user e-mail."; } }
        public static string ErrorRepositoryRemoveDocumentTag { get { return "Failed to remove the tag from the document."; } }
        public static string ErrorRepositoryRemoveDocumentTags { get { return "Failed to remove the tags of the document."; } }
        public static string ErrorRepositorySystemStatisticsService { get { return "Failed to get the system statistics."; } }
        public static string ErrorRepositoryUserEmailsByUserId { get { return "Failed to get the e-mails of the user by id."; } }
        public static string ErrorRepositoryUserEmailsByUserUser { get { return "Failed to get the e-mails of the user."; } }
        public static string GetHotUsersDbError { get { return "Failed to get the hot users."; } }
        public static string GetJobErrorsError { get { return "Failed to get the job errors."; } }

        /// <summary>
        /// Because the class is nested, its message is read as
        /// Resources.Error.GetOrSetEntityFrameworkDataException.
        /// </summary>
        public static class Error
        {
            public static string GetOrSetEntityFrameworkDataException { get { return "Failed to get or set data through Entity Framework."; } }
        }
    }
}
