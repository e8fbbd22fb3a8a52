namespace Groupdocs.Api.Contract.UriTemplates
{
    /// <summary> URI templates for Comparison API.</summary>
    public static class ComparisonApiUriTemplates
    {
        /// <summary> Endpoint address.</summary>
        public const string EndpointAddress = "comparison";

        /// <summary> Performs comparison.</summary>
        public const string Compare = "{userId}/compare?" +
                                      "source={sourceFileId}" +
                                      "&target={targetFileId}" +
                                      "&callback={callbackUrl}";

        /// <summary> Gets the changes public.</summary>
        public const string GetChangesPublic = "{resultFileId}/changes";

        /// <summary> Gets the document details.</summary>
        public const string GetDocumentDetails = "{userId}/document?guid={guid}";

        /// <summary> Downloads the result.</summary>
        public const string DownloadResult = "{resultFileId}/download?format={format}";

        /// <summary> Updates the changes public.</summary>
        public const string UpdateChangesPublic = "{resultFileId}/changes";

        /// <summary>
        /// <para>Builds URI template for BaseUri.</para>
        /// </summary>
        /// <param name="template">
        /// <para>URI template.</para>
        /// </param>
        /// <returns>Returns fully qualified URI template.</returns>
        public static string BuildUriTemplate(string template)
        {
            // Format string for the base address: {0} is the endpoint segment and {1} the
            // template.
            string baseUriTemplate = kb.bao(534099390);
            // Same endpoint lookup as BuildPublicUriTemplate, so both builders share one endpoint
            // segment.
            string endpointAddress = kb.bao(534099310).Trim('/');
            // Tokens such as {resultFileId} in template are inserted verbatim, not formatted.
            return string.Format(baseUriTemplate, endpointAddress, template.Trim('/'));
        }

        /// <summary>
        /// <para>Builds URI template for PublicUri.</para>
        /// </summary>
        /// <param name="template">
        /// <para>URI template.</para>
        /// </param>
        /// <returns>Returns fully qualified URI template.</returns>
        public static string BuildPublicUriTemplate(string template)
        {
            // Differs from BuildUriTemplate only in this base format string. The endpoint and the
            // template handling are identical.
            string baseUriTemplate = kb.bao(534099327);
            // Slashes are trimmed from both ends only, e.g. "/x/" becomes "x".
            string endpointAddress = kb.bao(534099310).Trim('/');
            // A null template throws NullReferenceException at Trim.
            return string.Format(baseUriTemplate, endpointAddress, template.Trim('/'));
        }
    }
}
