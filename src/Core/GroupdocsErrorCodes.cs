/*
 * Holds error codes for account and user lookups, where each constant's value is its own name.
 */
namespace Groupdocs.Core
{
    /// <summary>
    /// Error codes carried as the message of a GroupdocsCoreException.
    /// </summary>
    public static class GroupdocsErrorCodes
    {
        /// <summary>
        /// The value is written separately from the constant name, so renaming the constant alone
        /// leaves the carried code unchanged.
        /// </summary>
        public const string LastUsedAccountsFailed = "LastUsedAccountsFailed";
        public const string GetUserFailed = "GetUserFailed";
        public const string GetUserByGuidFailed = "GetUserByGuidFailed";
        public const string GetUserByNameFailed = "GetUserByNameFailed";
        public const string GetUserByResetTokenFailed = "GetUserByResetTokenFailed";
        public const string GetUserByTokenFailed = "GetUserByTokenFailed";
        public const string GetPrimaryUserFailed = "GetPrimaryUserFailed";
        public const string GetAccountUsersFailed = "GetAccountUsersFailed";
        public const string GetUsersFailed = "GetUsersFailed";
    }
}
