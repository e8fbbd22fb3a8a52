/*
 * Holds the relative URI templates for asynchronous job operations (converting files, creating and
 * updating jobs, adding and removing job documents, listing jobs and possible conversions) and
 * turns any of them into a fully qualified template. Each constant is a path relative to a user,
 * with curly-brace placeholders such as {userId} or {jobId} left for a later step to fill, and
 * some carry query strings whose parameters are all spelled out even when optional.
 * BuildUriTemplate is the only method: it combines a shared base format string with an endpoint
 * segment and the given relative template. It keeps no state, so callers may use it in any order
 * and from any thread as far as this code goes.
 */
namespace Groupdocs.Api.Contract.UriTemplates
{
    /// <summary> URI templates for Async API.</summary>
    public static class ApiUriTemplates
    {
        /// <summary> Endpoint address.</summary>
        public const string EndpointAddress = "async";

        /// <summary> Updates the document information, converts and creates job.</summary>
        public const string Convert = "{userId}/files/{fileId}?" +
                                                                            "new_type={targetType}" +
                                                                            "&email_results={emailResults}" +
                                                                            "&new_description={description}" +
                                                                            "&print_script={printScript}" +
                                                                            "&callback={callbackUrl}";

        /// <summary> Gets the job JSON.</summary>
        public const string GetJobJson = "{userId}/jobs/{jobId}";

        /// <summary> Gets the job resources.</summary>
        public const string GetJobResources = "{userId}/jobs/resources?" +
                                                                                                "statusIds={statusIds}" +
                                                                                                "&actions={actions}" +
                                                                                                "&excluded_actions={excludedActions}";

        /// <summary> Gets the jobs.</summary>
        public const string GetJobs = "{userId}/jobs?page={pageIndex}" +
                                                                            "&count={pageSize}" +
                                                                            "&date={date}" +
                                                                            "&statusIds={statusIds}" +
                                                                            "&actions={actions}" +
                                                                            "&excluded_actions={excludedActions}" +
                                                                            "&jobName={jobName}" +
                                                                            "&order_by={orderBy}" +
                                                                            "&order_asc={orderAsc}";

        /// <summary> Gets the jobs documents.</summary>
        public const string GetJobsDocuments = "{userId}/jobs/documents?page={pageIndex}" +
                                                                                                      "&count={pageSize}" +
                                                                                                      "&actions={actions}" +
                                                                                                      "&excluded_actions={excludedActions}" +
                                                                                                      "&order_by={orderBy}" +
                                                                                                      "&order_asc={orderAsc}";

        /// <summary> Gets the job documents.</summary>
        public const string GetJobDocuments = "{userId}/jobs/{jobId}/documents?format={format}";

        /// <summary> Gets the possible conversions.</summary>
        public const string GetPossibleConversions = "{userId}/possibleConversions/{fileExt}";

        /// <summary> Adds a job document.</summary>
        public const string AddJobDocument = "{userId}/jobs/{jobId}/files/{fileId}?" +
                                                                                                     "check_ownership={checkOwnership}" +
                                                                                                     "&out_formats={formats}";

        /// <summary> Adds a job document URL.</summary>
        public const string AddJobDocumentUrl = "{userId}/jobs/{jobId}/urls?" +
                                                                                                  "absolute_url={absoluteUrl}" +
                                                                                                  "&out_formats={formats}";

        /// <summary> Updates the job.</summary>
        public const string UpdateJob = "{userId}/jobs/{jobId}";

        /// <summary> Creates a job.</summary>
        public const string CreateJob = "{userId}/jobs";

        /// <summary> Deletes the job document.</summary>
        public const string DeleteJobDocument = "{userId}/jobs/{jobGuid}/documents/{documentId}";

        /// <summary> Deletes the job.</summary>
        public const string DeleteJob = "{userId}/jobs/{jobGuid}";

        /// <summary>
        /// <para>Builds URI template for BaseUri.</para>
        /// </summary>
        /// <param name="template">
        /// <para>URI template.</para>
        /// </param>
        /// <returns>Returns fully qualified URI template.</returns>
        public static string BuildUriTemplate(string template)
        {
            // The same key is passed by the BuildUriTemplate methods of the other template classes
            // in this namespace, so all of them share one base format; only the endpoint segment
            // fetched on the next line differs per class.
            string baseUriTemplate = kb.bao(534099390);
            // The endpoint segment comes from the lookup rather than the EndpointAddress constant
            // above. Trim('/') strips slashes only at both ends and keeps inner ones, so "/a/b/"
            // becomes "a/b".
            string endpointAddress = kb.bao(534099346).Trim('/');
            // Only the format string is parsed for format items; the arguments are inserted as-is,
            // so placeholders inside the template such as {userId} survive unchanged. For example,
            // "/{userId}/jobs/" is trimmed to "{userId}/jobs" and placed at the position the base
            // format gives to index 1, with the endpoint at index 0. A null template throws a
            // NullReferenceException at Trim, and a base format naming an index above 1 throws a
            // FormatException.
            return string.Format(baseUriTemplate, endpointAddress, template.Trim('/'));
        }
    }
}
