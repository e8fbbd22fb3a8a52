namespace Groupdocs.Api.Contract.UriTemplates
{
    /// <summary> URI templates for Shared API.</summary>
    public static class SharedApiUriTemplates
    {
        /// <summary> Endpoint address.</summary>
        public const string EndpointAddress = "shared";

        /// <summary> Downloads the specified file name.</summary>
        public const string Download = "files/{guid}?filename={fileName}&render={render}";

        /// <summary> Gets the XML.</summary>
        public const string GetXml = "files/{guid}/xml";

        /// <summary> Gets the HTML.</summary>
        public const string GetHtml = "files/{guid}/html";

        /// <summary> Gets the images.</summary>
        public const string GetImage = "files/{guid}/pages/{folio}/{dimension}?" +
                                                                                "quality={quality}" +
                                                                                "&use_pdf={usePdf}";

        /// <summary> Gets the package.</summary>
        public const string GetPackage = "packages/{*path}";

        /// <summary> Creates the thumbnails.</summary>
        public const string CreateThumbnails = "files/{guid}/thumbnails?" +
                                                                                "page_number={pageNumber}" +
                                                                                "&page_count={pageCount}" +
                                                                                "&width={width}" +
                                                                                "&quality={quality}" +
                                                                                "&use_pdf={usePdf}";

         /// <summary> Logins the user.</summary>
        public const string LoginUser = "users/{userName}/logins";
        
        /// <summary>
        /// <para>Builds URI template for BaseUri.</para>
        /// </summary>
        /// <param name="template">
        /// <para>URI template.</para>
        /// </param>
        /// <returns>Returns fully qualified URI template.</returns>
        public static string BuildUriTemplate(string template)
        {
            // Format string with two slots: {0} for the endpoint segment and {1} for the template.
            // Literal braces in it must be doubled.
            string baseUriTemplate = kb.bao(534099390);
            // Trimming drops only slashes at the ends, so "/x/" becomes "x".
            string endpointAddress = kb.bao(534099242).Trim('/');
            // These templates start at "files/", "packages/" or "users/" with no {userId} segment,
            // and the endpoint is placed before them. Their tokens, such as {guid}, {folio} and
            // {*path}, are inserted verbatim, and a null template throws NullReferenceException.
            return string.Format(baseUriTemplate, endpointAddress, template.Trim('/'));
        }
    }
}
