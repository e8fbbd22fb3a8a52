/*
 * Envelope repository contract on top of IRepository<SignatureEnvelope>: lookups by guid and
 * status, paged lists for a user and a recipient with optional filters, sort column and direction,
 * envelope name checks and a unique-name lookup, adding a recipient, distinct dates for a user
 * guid, and arrays selected by a DateTime.
 */
namespace Groupdocs.Data.Signature
{
    using System;
    using System.Linq;

    using Groupdocs.Common;

    /// <summary>
    /// Represents <see cref="SignatureEnvelope"/> data repository
    /// </summary>
    public interface ISignatureEnvelopeRepository : IRepository<SignatureEnvelope>
    {
        SignatureEnvelope GetByGuid(string guid);

        /// <summary>
        /// The optional name, tag and orderBy filters default to null, and the order defaults to
        /// ascending.
        /// </summary>
        PagedResult<SignatureEnvelope> GetForUser(decimal id, string email, string status, int page, int itemsPerPage,
                string originalDocumentMD5, string recipientEmail, string date, string name = null, string tag = null,
                string orderBy = null, bool orderAsc = true);

        PagedResult<SignatureEnvelope> GetForRecipient(decimal id, string email, string status, int page, int itemsPerPage, string orderBy = null, bool orderAsc = true);

        /// <summary>
        /// Returns an IQueryable, so callers can add filters before it is enumerated.
        /// </summary>
        IQueryable<SignatureEnvelope> GetByStatus(EnvelopeStatus status);

        bool IsEnvelopeNameExists(long userId, string envelopeName);

        bool IsEnvelopeNameExists(long userId, string envelopeName, decimal envelopeId);

        bool AddEnvelopeRecipient(SignatureEnvelope envelope, SignatureEnvelopeRecipient recipient);

        /// <summary>
        /// Statuses is a params array, so callers can pass any number of statuses, or none.
        /// </summary>
        DateTime[] GetCreatedDatesDistinctByUserGuid(string guid, params EnvelopeStatus[] statuses);

        DateTime[] GetUpdatedDatesDistinctByUserGuid(string guid, params EnvelopeStatus[] statuses);

        string GetUniqueEnvelopeName(long userId, string envelopeName, decimal envelopeId);

        SignatureEnvelope[] GetEnvelopesToExpire(DateTime dateTime);

        SignatureEnvelopeRecipient[] GetRecipientsToExpire(DateTime dateTime);

        SignatureEnvelopeRecipient[] GetRecipientsToRemind(DateTime dateTime);
    }
}
