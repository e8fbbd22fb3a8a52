namespace Groupdocs.Data.Signature
{
    using Groupdocs.Common;

    /// <summary>
    /// Represents <see cref="SignatureSignDocument"/> data repository
    /// </summary>
    public interface ISignatureSignDocumentRepository : IRepository<SignatureSignDocument>
    {
        /// <summary>
        /// Gets the by status.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>
        /// Retrieves Document by pending status
        /// </returns>
        SignatureSignDocument[] GetByStatus(JobStatus status);

        /// <summary>
        /// Gets the by job identifier.
        /// </summary>
        /// <param name="jobGuid">The job GUID.</param>
        /// <returns>
        /// Retrieves Document by job ID filter
        /// </returns>
        SignatureSignDocument[] GetByJobId(string jobGuid);

        /// <summary>
        /// Gets the by document identifier.
        /// </summary>
        /// <param name="documentId">The document identifier.</param>
        /// <returns>
        /// Retrieves Document by Document ID filter
        /// </returns>
        SignatureSignDocument GetByDocumentId(decimal documentId);

        /// <summary>
        /// Gets the signature sign document by final md5.
        /// </summary>
        /// <param name="md5">The MD5.</param>
        /// <returns>
        /// Retrieves Document by final MD5 hash
        /// </returns>
        SignatureSignDocument GetByFinalMd5(string md5);
    }
}
