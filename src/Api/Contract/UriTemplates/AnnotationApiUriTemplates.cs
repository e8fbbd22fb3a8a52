namespace Groupdocs.Api.Contract.UriTemplates
{
    /// <summary> URI templates for Annotation API.</summary>
    public static class AnnotationApiUriTemplates
    {
        /// <summary> Endpoint address.</summary>
        public const string EndpointAddress = "ant";

        /// <summary> List annotations.</summary>
        public const string ListAnnotations = "{userId}/files/{fileId}/annotations";

        /// <summary> List replies.</summary>
        public const string ListReplies = "{userId}/annotations/{annotationId}/replies?after={after}";

        /// <summary> Gets collaborators.</summary>
        public const string GetCollaborators = "{userId}/files/{fileId}/collaborators";

        /// <summary> Gets reviewer contacts.</summary>
        public const string GetReviewerContacts = "{userId}/contacts";

        /// <summary> Gets shared link access rights.</summary>
        public const string GetSharedLinkAccessRights = "{userId}/files/{fileId}/sharedLinkAccessRights";

        /// <summary> Sets collaborators.</summary>
        public const string SetCollaborators = "{userId}/files/{fileId}/version/{version}/collaborators";

        /// <summary> Edit annotation reply.</summary>
        public const string EditAnnotationReply = "{userId}/replies/{replyGuid}";

        /// <summary> Move annotation.</summary>
        public const string MoveAnnotation = "{userId}/annotations/{annotationId}/position";

        /// <summary> Resize annotation.</summary>
        public const string ResizeAnnotation = "{userId}/annotations/{annotationId}/size";

        /// <summary> Sets annotation access.</summary>
        public const string SetAnnotationAccess = "{userId}/annotations/{annotationId}/annotationAccess";

        /// <summary> Move annotation marker.</summary>
        public const string MoveAnnotationMarker = "{userId}/annotations/{annotationId}/markerPosition";

        /// <summary> Sets reviewer rights.</summary>
        public const string SetReviewerRights = "{userId}/files/{fileId}/reviewerRights";

        /// <summary> Sets shared link access rights.</summary>
        public const string SetSharedLinkAccessRights = "{userId}/files/{fileId}/sharedLinkAccessRights";

        /// <summary> Sets session callback URL.</summary>
        public const string SetSessionCallbackUrl = "{userId}/files/{fileId}/sessionCallbackUrl";

        /// <summary> Sets reviewer contacts.</summary>
        public const string SetReviewerContacts = "{userId}/reviewerContacts";

        /// <summary> Saves text field.</summary>
        public const string SaveTextField = "{userId}/annotations/{annotationId}/textFieldInfo";

        /// <summary> Sets text field color.</summary>
        public const string SetTextFieldColor = "{userId}/annotations/{annotationId}/textFieldColor";

        /// <summary> Creates annotation.</summary>
        public const string CreateAnnotation = "{userId}/files/{fileId}/annotations";

        /// <summary> Creates reply.</summary>
        public const string CreateReply = "{userId}/annotations/{annotationId}/replies";

        /// <summary> Adds reviewer.</summary>
        public const string AddReviewer = "{userId}/files/{fileId}/collaborators";

        /// <summary> Deletes annotation.</summary>
        public const string DeleteAnnotation = "{userId}/annotations/{annotationId}";
        
        /// <summary> Deletes document annotations.</summary>
        public const string DeleteDocumentAnnotations = "{userId}/files/{fileId}/annotations";
        
        /// <summary> Deletes annotation reply.</summary>
        public const string DeleteAnnotationReply = "{userId}/replies/{replyGuid}";
        
        /// <summary> Deletes document reviewer.</summary>
        public const string DeleteDocumentReviewer = "{userId}/files/{fileId}/collaborators/{reviewerId}";

        /// <summary>
        /// <para>Builds URI template for BaseUri.</para>
        /// </summary>
        /// <param name="template">
        /// <para>URI template.</para>
        /// </param>
        /// <returns>Returns fully qualified URI template.</returns>
        public static string BuildUriTemplate(string template)
        {
            // The looked-up string is used as a composite format string: {0} receives the endpoint
            // segment and {1} the trimmed template. A placeholder index above 1 in it makes
            // string.Format throw FormatException, and any literal brace in it must be doubled.
            string baseUriTemplate = kb.bao(534099390);
            // Trim('/') strips every leading and trailing slash but none inside, so "/a/b/"
            // becomes "a/b".
            string endpointAddress = kb.bao(534099352).Trim('/');
            // Only the base string is parsed for placeholders. Route tokens inside template, such
            // as {userId} and {annotationId}, are inserted as plain text and stay in the result
            // unchanged. A null template throws NullReferenceException at Trim before any
            // formatting.
            return string.Format(baseUriTemplate, endpointAddress, template.Trim('/'));
        }
    }
}
