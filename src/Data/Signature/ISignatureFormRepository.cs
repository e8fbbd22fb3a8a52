namespace Groupdocs.Data.Signature
{
    using System;

    using Groupdocs.Common;

    /// <summary>
    /// Represents <see cref="SignatureForm"/> data repository
    /// </summary>
    public interface ISignatureFormRepository : IRepository<SignatureForm>
    {
        /// <summary>
        /// Gets the by GUID.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="includeParticipants">if set to <c>true</c> [include participants].</param>
        /// <param name="includeFields">if set to <c>true</c> [include fields].</param>
        /// <returns>
        /// Retrieves Form info by unique guid.
        /// </returns>
        SignatureForm GetByGuid(string guid, bool includeParticipants = false, bool includeFields = false);
		/// <summary>
        /// Gets the by GUID for participant.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="participantGuid">The participant GUID.</param>
        /// <returns>
        /// Retrieves Form info by form ID and participant ID filters.
        /// </returns>
        SignatureForm GetByGuidForParticipant(string guid, string participantGuid);

        /// <summary>
        /// Determines whether is form name exists.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="formName">Name of the form.</param>
        /// <returns>
        /// true if name already exists
        /// </returns>
        bool IsFormNameExists(long userId, string formName);

        /// <summary>
        /// Determines whether is form name exists.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="formName">Name of the form.</param>
        /// <param name="formId">The form identifier.</param>
        /// <returns>
        /// true if name already exists
        /// </returns>
        bool IsFormNameExists(long userId, string formName, decimal formId);

        /// <summary>
        /// Gets the signatures.
        /// </summary>
        /// <param name="id">The user identifier.</param>
        /// <param name="email">The email.</param>
        /// <param name="status">The status.</param>
        /// <param name="page">The page.</param>
        /// <param name="itemsPerPage">The items per page.</param>
        /// <param name="originalDocumentMD5">The original document MD5.</param>
        /// <param name="date">The date.</param>
        /// <param name="name">The name.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="orderBy">The order by.</param>
        /// <param name="orderAsc">if set to <c>true</c> [order asc].</param>
        /// <returns>
        /// List of user forms
        /// </returns>
        PagedResult<SignatureForm> GetForUser(decimal id, string email, string status, int page, int itemsPerPage, string originalDocumentMD5 = null, string date = null, string name = null, string tag = null, string orderBy = null, bool orderAsc = true);

        /// <summary>
        /// Gets dates distinct by user guid.
        /// </summary>
        /// <param name="guid">GUID.</param>
        /// <param name="statuses">Data statuses.</param>
        /// <returns>
        /// The array of dates
        /// </returns>
        DateTime[] GetCreatedDatesDistinctByUserGuid(string guid, params FormStatus[] statuses);

        /// <summary>
        /// Gets the unique name of the form.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="formName">Name of the form.</param>
        /// <param name="formId">The form identifier.</param>
        /// <returns>
        /// Generates new unique Form name if name already exists
        /// </returns>
        string GetUniqueFormName(long userId, string formName, decimal formId);
    }
}
