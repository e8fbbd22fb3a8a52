/*
 * Holds the relative path templates of the user management service as string constants, with
 * placeholders in braces such as {userId}, {callerId} or {token}. BuildUriTemplate takes one of
 * these constants, reads a base format string and an endpoint address from kb.bao, and joins the
 * three with string.Format.
 */
using System;

namespace Groupdocs.Api.Contract.UriTemplates
{
    public class UserManagementUriTemplates
    {
        // Endpoint address for user management service (before resource URI)
        public const string EndpointAddress = "mgmt";

        #region User management actions
        // Unified user profile
        public const string GetProfile = "{userId}/profile";
        /// <summary>
        /// Same path as GetProfile. Several pairs below also share one string, so the template
        /// alone does not tell those actions apart.
        /// </summary>
        public const string UpdateProfile = "{userId}/profile";
        public const string Revoke = "{userId}/revoke";
        public const string ChagePassword = "{userId}/profile/password";
        /// <summary>
        /// These three templates carry the token in a query string, so that placeholder sits after
        /// the question mark rather than in the path.
        /// </summary>
        public const string GetProfileByResetToken = "{callerId}/reset-tokens?token={token}";
        public const string GetProfileByVerifToken = "{callerId}/verif-tokens?token={token}";
        public const string GetProfileByClaimedToken = "{callerId}/claimed-tokens?token={token}";
        public const string GetUserProfile = "{callerId}/users/{userId}/profile";
        public const string UpdateUserProfile = "{callerId}/users/{userId}/profile";
        public const string CreateUser = "{callerId}/users";
        public const string CreateLogin = "{callerId}/users/{userId}/logins";
        public const string ChageUserPassword = "{callerId}/users/{userId}/password";
        public const string ResetPassword = "{callerId}/users/{userId}/password";
        public const string GetStorageProviders = "{userId}/storages";
        public const string AddStorageProvider = "{userId}/storages/{provider}";
        public const string UpdateStorageProvider = "{userId}/storages/{provider}";
        public const string GetRoles = "{userId}/roles";
        public const string GetUserRoles = "{callerId}/users/{userId}/roles";
        public const string SetUserRoles = "{callerId}/users/{userId}/roles";
        // Account URIs
        public const string GetAccount = "{userId}/account";
        public const string DeleteAccount = "{userId}/account";
        public const string GetAccountUsers = "{adminId}/account/users";
        public const string UpdateAccountUser = "{adminId}/account/users/{userName}";
        public const string DeleteAccountUser = "{adminId}/account/users/{userName}";
        // Embed key URLs
        public const string GetUserEmbedkey = "{userId}/embedkey/{area}";
        public const string GetUserEmbedkeyFromGuid = "{callerId}/embedkey/guid/{guid}";
        public const string GetNewUserEmbedkey = "{userId}/embedkey/new/{area}";
        #endregion
        /// <summary>
        /// The endpoint address fills argument 0 of the base format string and the template fills
        /// argument 1. A null template throws at Trim.
        /// </summary>
        public static string BuildUriTemplate(string template)
        {
            string baseUrl = kb.bao(534099390);
            string endpointAddress = kb.bao(534099218).Trim('/');
            // Trim('/') strips slashes from both ends, so "/{userId}/roles/" becomes
            // "{userId}/roles" and the result is the same with or without leading or trailing
            // slashes.
            return string.Format(baseUrl, endpointAddress, template.Trim('/'));
        }

    }
}
