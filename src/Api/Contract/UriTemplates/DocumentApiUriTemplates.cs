namespace Groupdocs.Api.Contract.UriTemplates
{
    /// <summary> URI templates for Document API.</summary>
    public static class DocumentApiUriTemplates
    {
        /// <summary> Endpoint address.</summary>
        public const string EndpointAddress = "doc";

        #region Document access info
        /// <summary> Gets the document access information.</summary>
        public const string GetDocumentAccessInfo = "{userId}/files/{fileId}/accessinfo";

        /// <summary> Sets the document access mode.</summary>
        public const string SetDocumentAccessMode = "{userId}/files/{fileId}/accessinfo?" +
                                                                                                              "mode={mode}";
        #endregion Document access info

        #region Document fields
        /// <summary> Gets the fields.</summary>
        public const string GetFields = "{userId}/files/{fileId}/fields?" +
                                                                                          "include_geometry={includeGeometry}";

        /// <summary> Gets the editor fields.</summary>
        public const string GetEditorFields = "{userId}/files/{fileId}/editor_fields";
        #endregion Document fields

        #region Document info
        /// <summary> Gets the formats.</summary>
        public const string GetFormats = "{userId}/files/{fileId}/formats";

        /// <summary> Gets the metadata.</summary>
        public const string GetMetadata = "{userId}/files/{fileId}/metadata";
        
        /// <summary> Gets the edit lock.</summary>
        public const string GetEditLock = "{userId}/files/{fileId}/editlock";

        /// <summary> Gets the tags.</summary>
        public const string GetTags = "{userId}/files/{fileId}/tags";

        /// <summary> Gets the hyperlinks.</summary>
        public const string GetHyperlinks = "{userId}/files/{fileId}/hyperlinks";

        /// <summary> Gets the metadata by path.</summary>
        public const string GetMetadataByPath = "{userId}/files/{*path}";

        /// <summary> Gets the shares.</summary>
        public const string GetShares = "{userId}/shares/{sharesTypes}" +
                                        "?page_index={pageIndex}&page_size={pageSize}" +
                                        "&order_by={orderBy}&order_asc={orderAsc}";

        /// <summary> Gets the views.</summary>
        public const string GetViews = "{userId}/views?page_index={startIndex}&page_size={pageSize}";

        /// <summary> Gets the folder sharers.</summary>
        public const string GetFolderSharers = "{userId}/folders/{folderId}/sharers";
        
        #endregion Document info

        #region Document contents
        /// <summary> Gets the document page image.</summary>
        public const string GetDocumentPageImage = "{userId}/files/{fileId}/pages/{pageNumber}/images/{dimension}?" +
                                                                                    "quality={quality}" +
                                                                                    "&use_pdf={usePdf}" +
                                                                                    "&expires={expiresOn}" +
                                                                                    "&v={version}";

        /// <summary> Gets the document pages image urls.</summary>
        public const string GetDocumentPagesImageUrls = "{userId}/files/{fileId}/pages/images/{dimension}/urls?" +
                                                                                        "first_page={firstPage}&page_count={pageCount}" +
                                                                                        "&quality={quality}" +
                                                                                        "&use_pdf={usePdf}" +
                                                                                        "&token={token}";

        /// <summary> Gets the document page HTML.</summary>
        public const string GetDocumentPageHtml = "{userId}/files/{fileId}/pages/{pageNumber}/htmlRepresentations?" +
                                                                                                 "expires={expiresOn}";

        /// <summary> Gets the document page HTML fixed.</summary>
        public const string GetDocumentPageHtmlFixed = "{userId}/files/{fileId}/pages/{pageNumber}/htmlFixed?" +
                                                                                             "expires={expiresOn}";

        /// <summary> Gets the document pages HTML urls.</summary>
        public const string GetDocumentPagesHtmlUrls = "{userId}/files/{fileId}/pages/htmlRepresentationUrls" +
                                                                                                "?first_page={firstPage}&page_count={pageCount}";

        /// <summary> Gets the document content.</summary>
        public const string GetDocumentContent = "{userId}/files/{fileId}/content/{contentType}";
        #endregion Document contents

        #region Update
        /// <summary> Sets the sharer as owner.</summary>
        public const string SetSharerStatus = "{userId}/files/{fileId}/sharer";
        
        /// <summary> Sets the sharers list.</summary>
        public const string SetSharers = "{userId}/files/{fileId}/sharers";
        
        /// <summary> Sets the folder sharers.</summary>
        public const string SetFolderSharers = "{userId}/folders/{folderId}/sharers";

        /// <summary> Sets the tags.</summary>
        public const string SetTags = "{userId}/files/{fileId}/tags";

        /// <summary> Sets the password.</summary>
        public const string SetPassword = "{userId}/files/{fileId}/password";
        #endregion Update

        #region Create
        /// <summary> Creates the thumbnails.</summary>
        public const string CreateThumbnails = "{userId}/files/{fileId}/thumbnails?" +
                                                                                              "page_number={pageNumber}" +
                                                                                              "&page_count={pageCount}" +
                                                                                              "&width={width}" +
                                                                                              "&quality={quality}" +
                                                                                              "&use_pdf={usePdf}" +
                                                                                              "&passwordSalt={passwordSalt}";

        /// <summary> Views the document as HTML.</summary>
        public const string ViewDocumentAsHtml = "{userId}/files/{fileId}/htmlRepresentations?" +
                                                                                                 "page_number={pageNumber}" +
                                                                                                 "&page_count={pageCount}" +
                                                                                                 "&passwordSalt={passwordSalt}";
        #endregion Create
        
        #region Remove
        /// <summary> Removes the sharers.</summary>
        public const string RemoveSharers = "{userId}/files/{fileId}/sharers";
        
        /// <summary> Removes the folder sharers.</summary>
        public const string RemoveFolderSharers = "{userId}/folders/{folderId}/sharers";

        /// <summary> Removes the edit lock.</summary>
        public const string RemoveEditLock = "{userId}/files/{fileId}/editlock";

        /// <summary> Removes the tags.</summary>
        public const string RemoveTags = "{userId}/files/{fileId}/tags";
        #endregion Remove
        
        /// <summary>
        /// <para>Builds URI template for BaseUri.</para>
        /// </summary>
        /// <param name="template">
        /// <para>URI template.</para>
        /// </param>
        /// <returns>Returns fully qualified URI template.</returns>
        public static string BuildUriTemplate(string template)
        {
            // The result is parsed by string.Format with two arguments, so it may use only {0}
            // (endpoint segment) and {1} (template). A higher index throws FormatException, and
            // literal braces must be doubled.
            string baseUriTemplate = kb.bao(534099390);
            // Only slashes at the ends are removed, so "/x/" becomes "x" while inner slashes stay.
            string endpointAddress = kb.bao(534099268).Trim('/');
            // The template is passed as an argument, not as the format, so its tokens reach the
            // result unchanged. This includes the catch-all {*path} in GetMetadataByPath and query
            // tokens such as {pageIndex} and {orderAsc} in GetShares. Trim('/') affects only a
            // leading or trailing slash and never the query string. A null template throws
            // NullReferenceException.
            return string.Format(baseUriTemplate, endpointAddress, template.Trim('/'));
        }
    }
}
