namespace Groupdocs.Data.Signature
{
    using Groupdocs.Common;

    /// <summary>
    /// Represents <see cref="SignatureTemplate"/> data repository
    /// </summary>
    public interface ISignatureTemplateRepository : IRepository<SignatureTemplate>
    {
        /// <summary>
        /// Gets the templates by user identifier.
        /// </summary>
        /// <param name="id">The user identifier.</param>
        /// <param name="page">The page.</param>
        /// <param name="itemsPerPage">The items per page.</param>
        /// <param name="documentGuid">The document GUID.</param>
        /// <param name="recipientName">Name of the recipient.</param>
        /// <param name="name">The name.</param>
        /// <param name="tag">The tag.</param>
        /// <returns>
        /// List of user templates
        /// </returns>
        PagedResult<SignatureTemplate> GetForUser(decimal id, int page, int itemsPerPage, string documentGuid, string recipientName, string name, string tag);

        /// <summary>
        /// Gets the by unique identifier.
        /// </summary>
        /// <param name="templateId">The template identifier.</param>
        /// <returns>
        /// Retrieves Template by unique GUID
        /// </returns>
        SignatureTemplate GetByGuid(string templateId);

        /// <summary>
        /// Determines whether is template name exists.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="templateName">Name of the template.</param>
        /// <returns>
        /// True if Template name already exists
        /// </returns>
        bool IsTemplateNameExists(long userId, string templateName);

        /// <summary>
        /// Determines whether is template name exists.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="templateName">Name of the template.</param>
        /// <param name="templateId">The template identifier.</param>
        /// <returns>
        /// True if Template name already exists
        /// </returns>
        bool IsTemplateNameExists(long userId, string templateName, decimal templateId);

        /// <summary>
        /// Gets the unique name of the template.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="templateName">Name of the template.</param>
        /// <param name="templateId">The template identifier.</param>
        /// <returns>
        /// Generates new unique Template name if name already exists
        /// </returns>
        string GetUniqueTemplateName(long userId, string templateName, decimal templateId);
    }
}
