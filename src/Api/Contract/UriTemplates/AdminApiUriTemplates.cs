/*
 * Holds the relative URI templates of the admin endpoint, where names in braces mark values each
 * request fills in, and BuildUriTemplate joins any template to a base address.
 */
using System;

namespace Groupdocs.Api.Contract.UriTemplates
{
    public static class AdminApiUriTemplates
    {
        public const string EndpointAddress = "admin";
        public const string GetUsers = "{callerId}/users?page={page}&pageSize={pageSize}&nickName={nickName}&firstName={firstName}&lastName={lastName}&signupDate={signupDate}&sortField={sortField}&sortOrder={sortOrder}";
        public const string GetUserInfo = "{callerId}/users/{id}/userInfo";
        public const string GetUserInfoSubscription = "{callerId}/users/{userId}/subscriptions/{family}/subscription";
        public const string UpdateUserSubscriptionPlan = "{callerId}/users/{userId}/subscriptions/{productId}";
        public const string UpdateUserStatus = "{callerId}/users/{userId}/status/{status}";
        public const string ResetSubscription = "{callerId}/users/{userId}/resetSubscription";
        public const string GetUsersForManage = "{callerId}/users/{userId}/getUsersForManage";
        public const string UpdateUser = "{callerId}/users/{userId}/updateUser";
        public const string ClearUserCache = "{callerId}/users/{userId}/clearUserCache/{userGuid}";
        public static string BuildUriTemplate(string template)
        {
            // The format string and the base address are both fetched from kb.bao by number, and
            // the base goes into the format before the template.
            string format = kb.bao(534099390);
            string baseUrl = kb.bao(534099340).Trim('/');
            // Trim strips slashes at both ends, so "/users/" becomes "users"; a null template
            // throws here.
            return string.Format(format, baseUrl, template.Trim('/'));
        }
    }
}
