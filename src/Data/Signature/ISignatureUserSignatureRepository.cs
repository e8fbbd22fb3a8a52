namespace Groupdocs.Data.Signature
{
    using Groupdocs.Common;

    /// <summary>
    /// Represents SignatureUserSignature data repository
    /// </summary>
    public interface ISignatureUserSignatureRepository : IRepository<SignatureUserSignature>
    {
        /// <summary>
        /// Gets the signatures.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <returns>
        /// Returns User Signature list.
        /// </returns>
        SignatureUserSignature[] GetSignatures(long userId);

        /// <summary>
        /// Gets the signatures.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="page">The page.</param>
        /// <param name="itemsPerPage">The items per page.</param>
        /// <param name="name">The name.</param>
        /// <returns>
        /// Paginated User Signature list filtered by specified parameters
        /// </returns>
        PagedResult<SignatureUserSignature> GetSignatures(long userId, int page, int itemsPerPage, string name);

        /// <summary>
        /// Gets the signature by guid.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <returns>
        /// User Signature by guid
        /// </returns>
        SignatureUserSignature GetSignatureByGuid(string guid);

        /// <summary>
        /// Gets the unique signature name.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="signatureName">Name of the signature.</param>
        /// <param name="signatureId">The signature id.</param>
        /// <returns>
        /// Generates new unique Signature name if name already exists
        /// </returns>
        string GetUniqueSignatureName(long userId, string signatureName, decimal signatureId);
    }
}
