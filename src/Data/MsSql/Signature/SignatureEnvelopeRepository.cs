/*
 * Entity Framework repository for signature envelopes that loads envelopes with their recipients,
 * documents, tags and widgets, pages and filters them per user or recipient, checks and builds
 * per-user envelope names, and finds in-progress envelopes and recipients due for expiry or
 * reminder. All queries run against the shared _context from the base repository. Most of them are
 * cast to ObjectQuery so they can set MergeOption.OverwriteChanges and add Include paths, which
 * only exist on ObjectQuery. GetByStatus returns an unexecuted query that the three expiry and
 * reminder methods narrow further before running it.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity.Core.Objects;
using Groupdocs.Common;
using Groupdocs.Data.Signature;
using Groupdocs.Logging;
using Groupdocs.Auxiliary;

namespace Groupdocs.Data.MsSql.Signature
{
    /// <summary>
    /// Represents repository for manipulating Signature Envelope in database
    /// </summary>
    public class SignatureEnvelopeRepository : EntitiesRepository<SignatureEnvelope>, ISignatureEnvelopeRepository
    {
        /// <summary>
        /// Initializes repository on the specified context 
        /// </summary>
        /// <param name="context">Database context</param>
        public SignatureEnvelopeRepository(IWelletraDb context) : base(context) { }

        /// <summary>
        /// Gets envelope by its identifier
        /// </summary>
        /// <param name="id">Envelope identifier</param>
        /// <returns>Envelope</returns>
        public override SignatureEnvelope Get(decimal id)
        {
            // The cast to ObjectQuery throws InvalidCastException if the context's set is not
            // ObjectQuery-backed; that exception is caught below like any other, so the caller
            // gets null.
            try
            {
                var entities = ((ObjectQuery<SignatureEnvelope>)(from entity in _context.SignatureEnvelopes
                        where entity.Id == id
                        select entity));
                // OverwriteChanges makes store values replace the current values of envelopes the
                // context already tracks, so a repeated Get shows database state rather than
                // unsaved in-memory edits.
                entities.MergeOption = MergeOption.OverwriteChanges;

                // Dotted Include paths eager-load nested navigation properties in the same query.
                // FirstOrDefault gives null when no envelope has the identifier. Unlike GetByGuid,
                // this path list does not load SignatureDocumentWidget.SignatureWidget.
                return entities.Include("SignatureEnvelopeRecipients")
                                        .Include("SignatureEnvelopeDocuments")
                                        .Include("SignatureEnvelopeTags")
                                        .Include("SignatureEnvelopeWidgets.SignatureEnvelopeWidgetExports")
                                        .Include("SignatureEnvelopeWidgets.SignatureDocumentWidgetsExports.SignatureExportPage")
                                        .FirstOrDefault();
            }
            catch (Exception exception)
            {
                // The error is logged and swallowed, so callers cannot tell a failed load from a
                // missing envelope; both return null.
                Logger.Error(String.Format("SignatureEnvelopeRepository.Get({0}). Error loading envelope", id), exception);
                return null;
            }
        }

        /// <summary>
        /// Gets signature envelope by its guid
        /// </summary>
        /// <param name="guid">Guid</param>
        /// <returns>Signature envelope</returns>
        public SignatureEnvelope GetByGuid(string guid)
        {
            try
            {
                var entities = ((ObjectQuery<SignatureEnvelope>)(from entity in _context.SignatureEnvelopes
                                                                 where entity.Guid == guid
                                                                 select entity));
                entities.MergeOption = MergeOption.OverwriteChanges;

                // Same loading as Get, plus each widget's SignatureDocumentWidget and its
                // SignatureWidget.
                return entities.Include("SignatureEnvelopeRecipients")
                                     .Include("SignatureEnvelopeDocuments")
                                     .Include("SignatureEnvelopeTags")
                                     .Include("SignatureEnvelopeWidgets.SignatureEnvelopeWidgetExports")
                                     .Include("SignatureEnvelopeWidgets.SignatureDocumentWidget.SignatureWidget")
                                     .Include("SignatureEnvelopeWidgets.SignatureDocumentWidgetsExports.SignatureExportPage")
                                     .FirstOrDefault();
            }
            catch (Exception exception)
            {
                Logger.Error(String.Format("SignatureEnvelopeRepository.GetByGuid({0}). Error loading envelope", guid), exception);
                return null;
            }
        }

        /// <summary>
        /// Gets paged results of all envelopes specified by given user
        /// </summary>
        /// <param name="id">User identifier</param>
        /// <param name="page">Result page to load</param>
        /// <param name="itemsPerPage">Result items per page</param>
        /// <returns>Page of envelopes</returns>
        public PagedResult<SignatureEnvelope> GetForUser(decimal id, string email, string status, int page, int itemsPerPage,
                string originalDocumentMD5, string recipientEmail, string date, string name = null, string tag = null,
                string orderBy = null, bool orderAsc = true)
        {
            try
            {
                // Int16.MinValue marks "no status filter". It stays when status is null or empty,
                // and it is restored when parsing fails, because TryParse sets the out value to 0
                // on failure. Example: "abc" or "40000" fails, statusId becomes 0, then is reset
                // to Int16.MinValue.
                short statusId = Int16.MinValue;
                if (!String.IsNullOrEmpty(status) && !Int16.TryParse(status, out statusId))
                {
                    statusId = Int16.MinValue;
                }

                // Base set: envelopes owned by the user, or where the user is a recipient (that
                // test is skipped when id is -1), or where a recipient's email equals the given
                // email (skipped only when email is exactly the empty string). Default order is
                // newest Id first.
                IQueryable<SignatureEnvelope> entities = from entity in _context.SignatureEnvelopes
                                                         where (entity.UserId == id || (id != -1 && entity.SignatureEnvelopeRecipients.Any(m => m.UserId == id))) ||

                                                                (email != string.Empty && entity.SignatureEnvelopeRecipients.Any(m => m.Email == email))
                                                         orderby entity.Id descending
                                                         select entity;
                // Convert.ToDateTime parses using the current culture; an unparseable date throws,
                // which is caught and yields an empty page. TruncateTime compares calendar days
                // only, ignoring time of day.
                if (!String.IsNullOrEmpty(date))
                {
                    var filterDate = Convert.ToDateTime(date).Date;
                    entities = from entity in entities
                               where EntityFunctions.TruncateTime(entity.CreatedDateTime) == filterDate
                               select entity;
                }

                if (statusId != Int16.MinValue)
                {
                    // A status below -1 is an exclusion filter: "-3" keeps envelopes whose
                    // StatusId is not 3. Both -1 and non-negative values require an exact match.
                    if (statusId < -1)
                    {
                        entities = from entity in entities
                                   where entity.StatusId != (statusId * -1)
                                   select entity;
                    }
                    else
                    {
                        entities = from entity in entities
                                   where entity.StatusId == statusId
                                   select entity;
                    }
                }

                // Contains is translated to a SQL substring match on the envelope name.
                if (!String.IsNullOrEmpty(name))
                {
                    entities = from entity in entities
                               where entity.Name.Contains(name)
                               select entity;
                }

                // Keeps envelopes that hold at least one document whose original MD5 equals the
                // given value.
                if (!String.IsNullOrEmpty(originalDocumentMD5))
                {
                    entities = from entity in entities
                               where entity.SignatureEnvelopeDocuments.Any(m => m.OriginalDocumentMD5 == originalDocumentMD5)
                               select entity;
                }

                if (!String.IsNullOrEmpty(recipientEmail))
                {
                    entities = from entity in entities
                               where entity.SignatureEnvelopeRecipients.Any(m => m.Email == recipientEmail)
                               select entity;
                }

                if (!String.IsNullOrEmpty(tag))
                {
                    entities = from entity in entities
                               where entity.SignatureEnvelopeTags.Any(m => m.Name == tag)
                               select entity;
                }

                // Sorting by the given property name and direction is applied after all filters
                // and before paging.
                if (!String.IsNullOrEmpty(orderBy))
                {
                    entities = entities.OrderBy(orderBy, orderAsc);
                }

                // The total is counted before Skip/Take and returned as Count. Example: 23 matches
                // with 10 per page gives ceiling(2.3) = 3 pages. With itemsPerPage 0 the division
                // gives Infinity or NaN, Convert.ToInt32 throws OverflowException, and the empty
                // result below is returned.
                var count = entities.Count();
                int pages = Convert.ToInt32(Math.Ceiling((double)count / itemsPerPage));

                // The page is clamped to the range 1..pages, with the upper bound applied last.
                // Example: page 5 of 3 becomes 3, so skip is 20. When nothing matches, pages is 0
                // and page ends at 0, not 1.
                if (page < 1)
                    page = 1;
                if (page > pages)
                    page = pages;

                var skip = (page - 1) * itemsPerPage;
                entities = entities.Skip(skip).Take(itemsPerPage);

                // The paged query is cast back to ObjectQuery so the merge option and includes
                // apply only to the rows on this page. Include returns a new query, hence the
                // reassignment.
                var query = (ObjectQuery<SignatureEnvelope>)entities;
                query.MergeOption = MergeOption.OverwriteChanges;
                query = query.Include("SignatureEnvelopeRecipients")
                                         .Include("SignatureEnvelopeDocuments")
                                         .Include("SignatureEnvelopeTags")
                                         .Include("SignatureEnvelopeWidgets.SignatureDocumentWidget.SignatureWidget");

                return new PagedResult<SignatureEnvelope>() { Count = count, Entities = query.ToArray() };
            }
            catch (Exception)
            {
                // Any failure, including a bad date or zero page size, becomes an empty page with
                // Count 0, and nothing is logged.
                return new PagedResult<SignatureEnvelope>() { Count = (0), Entities = (new SignatureEnvelope[] { }) };
            }
        }

        /// <summary>
        /// Gets paged results of all envelopes specified by given recipient's email
        /// </summary>
        /// <param name="id">User identifier</param>
        /// <param name="page">Result page to load</param>
        /// <param name="itemsPerPage">Result items per page</param>
        /// <returns>Page of envelopes</returns>
        public PagedResult<SignatureEnvelope> GetForRecipient(decimal id, string email, string status, int page, int itemsPerPage, string orderBy = null, bool orderAsc = true)
        {
            try
            {
                // Same sentinel parsing as in GetForUser.
                short statusId = Int16.MinValue;
                if (!String.IsNullOrEmpty(status) && !Int16.TryParse(status, out statusId))
                {
                    statusId = Int16.MinValue;
                }

                // Unlike GetForUser, ownership is not matched: only envelopes where the user id or
                // the email belongs to a recipient. The status filter is folded into the where
                // clause and is always an exact match, with no negative exclusion form.
                IQueryable<SignatureEnvelope> entities = from entity in _context.SignatureEnvelopes
                                                         where ((statusId == Int16.MinValue || entity.StatusId == statusId)) && 
                                                            ((id != -1 && entity.SignatureEnvelopeRecipients.Any(m => m.UserId == id)) ||
                                                                (email != string.Empty && entity.SignatureEnvelopeRecipients.Any(m => m.Email == email)))
                                                         orderby entity.Id descending
                                                         select entity;

                if (!String.IsNullOrEmpty(orderBy))
                {
                    entities = entities.OrderBy(orderBy, orderAsc);
                }

                // Counting, page clamping and skipping work exactly as in GetForUser, including
                // the zero-page case when nothing matches.
                var count = entities.Count();
                int pages = Convert.ToInt32(Math.Ceiling((double)count / itemsPerPage));

                if (page < 1)
                    page = 1;
                if (page > pages)
                    page = pages;

                var skip = (page - 1) * itemsPerPage;
                entities = entities.Skip(skip).Take(itemsPerPage);

                var query = (ObjectQuery<SignatureEnvelope>)entities;
                query.MergeOption = MergeOption.OverwriteChanges;
                // Include is applied after Skip/Take so related rows are loaded for the current
                // page only.
                query = query.Include("SignatureEnvelopeRecipients").Include("SignatureEnvelopeDocuments").Include("SignatureEnvelopeTags").Include("SignatureEnvelopeWidgets.SignatureDocumentWidget.SignatureWidget");

                return new PagedResult<SignatureEnvelope>() { Count = count, Entities = query.ToArray() };
            }
            catch (Exception)
            {
                // Failures return an empty page without logging.
                return new PagedResult<SignatureEnvelope>() { Count = (0), Entities = (new SignatureEnvelope[] { }) };
            }
        }

        /// <summary>
        /// Gets envelopes
        /// </summary>
        /// <returns>Sequence of envelopes</returns>
        public IQueryable<SignatureEnvelope> GetByStatus(EnvelopeStatus status)
        {
            try
            {
                // The query is returned unexecuted, so callers can add filters before it runs. The
                // try block covers only building the query; database errors surface later, where
                // the caller enumerates it.
                var entities = (from entity in _context.SignatureEnvelopes
                                where entity.StatusId == (short)status
                                orderby entity.Id descending
                                select entity);

                var query = (ObjectQuery<SignatureEnvelope>)entities;
                query.MergeOption = MergeOption.OverwriteChanges;
                // The Include list here is the union of the paths used by Get, GetByGuid and the
                // paged methods.
                query = query.Include("SignatureEnvelopeRecipients")
                                         .Include("SignatureEnvelopeDocuments")
                                         .Include("SignatureEnvelopeTags")
                                         .Include("SignatureEnvelopeWidgets.SignatureEnvelopeWidgetExports")
                                         .Include("SignatureEnvelopeWidgets.SignatureDocumentWidgetsExports.SignatureExportPage")
                                         .Include("SignatureEnvelopeWidgets.SignatureDocumentWidget.SignatureWidget");

                return query;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks, whether specified envelope name is already exists for specified user
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <param name="envelopeName">Envelope name</param>
        /// <returns>True if specified envelope name is already exists for specified user</returns>
        public bool IsEnvelopeNameExists(long userId, string envelopeName)
        {
            // Passing -1 as the envelope identifier means no envelope is excluded from the check.
            return IsEnvelopeNameExists(userId, envelopeName, -1);
        }


        /// <summary>
        /// Checks, whether specified envelope name is already exists for specified user
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <param name="envelopeName">Envelope name</param>
        /// <param name="envelopeId">Envelope identifier</param>
        /// <returns>True if specified envelope name is already exists for specified user</returns>
        public bool IsEnvelopeNameExists(long userId, string envelopeName, decimal envelopeId)
        {
            // Exact-name match within one user's envelopes. A real envelopeId excludes that
            // envelope, so renaming an envelope to its own current name is not reported as a
            // clash.
            return (from entity in _context.SignatureEnvelopes
                    where entity.UserId == userId && entity.Name == envelopeName &&
                    (envelopeId == -1 || entity.Id != envelopeId)
                    select entity).Count() > 0;
        }
        /// <summary>
        /// Adds recipient to the envelope
        /// </summary>
        /// <param name="envelope">Envelope</param>
        /// <param name="recipient">Recipient</param>
        /// <returns>True on success adding</returns>
        public bool AddEnvelopeRecipient(SignatureEnvelope envelope, SignatureEnvelopeRecipient recipient)
        {
            // The recipient is attached through the envelope's collection and saved by the base
            // Commit. Only DataException is turned into false; any other exception propagates to
            // the caller.
            try
            {
                envelope.SignatureEnvelopeRecipients.Add(recipient);
                Commit();
                return true;
            }
            catch (DataException)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets list of distinct by day created dates of envelopes in descending order of specified user, and having one of specified statuses
        /// </summary>
        /// <param name="guid">User guid</param>
        /// <returns></returns>
        public DateTime[] GetCreatedDatesDistinctByUserGuid(string guid, params EnvelopeStatus[] statuses)
        {
            try
            {
                // Enum values are turned into ints so that Contains becomes an IN list in SQL; an
                // empty statuses array matches nothing. The timestamps are fetched first, then
                // sorting, reduction to the date part and de-duplication run in memory. Example:
                // Jan 3 10:00, Jan 3 08:00 and Jan 1 09:00 give Jan 3 and Jan 1.
                var statusIds = statuses.Select(a => Convert.ToInt32(a)).ToList();
                return (from entity in _context.SignatureEnvelopes
                                where entity.UserGuid == guid && statusIds.Contains((int)entity.StatusId)
                                select entity.CreatedDateTime)
                                .ToArray().OrderByDescending(a => a.Date)
                                .Select(a => a.Date).Distinct().ToArray();
            }
            catch (Exception)
            {
                // Errors give an empty array without logging.
                return new DateTime[] { };
            }
        }

        /// <summary>
        /// Gets list of distinct by day updated dates of envelopes in descending order, specified user, and having one of specified statuses
        /// </summary>
        /// <param name="guid">User guid</param>
        /// <returns></returns>
        public DateTime[] GetUpdatedDatesDistinctByUserGuid(string guid, params EnvelopeStatus[] statuses)
        {
            try
            {
                // Same as the created-date variant, but based on UpdatedDateTime.
                var statusIds = statuses.Select(a => Convert.ToInt32(a)).ToList();
                return (from entity in _context.SignatureEnvelopes
                                where entity.UserGuid == guid && statusIds.Contains((int)entity.StatusId)
                                select entity.UpdatedDateTime)
                                .ToArray().OrderByDescending(a => a.Date)
                                .Select(a => a.Date).Distinct().ToArray();
            }
            catch (Exception)
            {
                return new DateTime[] { };
            }
        }

        /// <summary>
        /// Gets unique name of envelope for specified user.
        /// </summary>
        /// <param name="userId">Owner of envelope</param>
        /// <param name="envelopeName">Envelope name</param>
        /// <param name="envelopeId">Envelope identifier</param>
        /// <returns>Unique name of envelope for specified user</returns>
        public string GetUniqueEnvelopeName(long userId, string envelopeName, decimal envelopeId)
        {
            // Collects the suffixes of the user's names that begin with envelopeName, leaving out
            // envelope envelopeId. An exact match maps to "0", and other names lose the
            // "envelopeName." prefix. Example: "Contract", "Contract.2", "Contract.5" and
            // "Contract draft" give "0", "2", "5" and "Contract draft".
            var names = (from entity in _context.SignatureEnvelopes
                            where entity.UserId == userId && entity.Name.StartsWith(envelopeName) &&
                            (entity.Id != envelopeId)
                            select entity.Name != envelopeName ? entity.Name.Replace(envelopeName + ".", string.Empty) : "0").ToList();

            // Only values that are a whole number shorter than 11 characters, after dots and ")"
            // are removed, are converted to numbers.
            var numbers = names.Where(a => System.Text.RegularExpressions.Regex.IsMatch(a.Replace(".", string.Empty)
                                                                                         .Replace(")", string.Empty),
                                                                                        "^\\d+$") &&
                                              a.Replace(".", string.Empty).Replace(")", string.Empty).Length < 11)
                                    .Select(a => Convert.ToInt64(a.Replace(".", string.Empty).Replace(")", string.Empty))).
                                    ToList();

            // Only the numeric suffixes remain, and their ten-digit limit keeps max + 1 inside the
            // long range. Example: 0, 2 and 5 give max 5, so the result is "Contract.6". If only
            // "Contract" exists, 0 gives "Contract.1".
            if (numbers.Any())
            {
                long max = numbers.Max();
                return string.Format("{0}.{1}", envelopeName, max + 1);
            }
            // With no numeric suffixes, not even an exact match, the requested name is returned
            // unchanged.
            return envelopeName;
        }

        /// <summary>
        /// Gets envelopes to expire
        /// </summary>
        /// <param name="dateTime">Date and time of closing to check</param>
        /// <returns>Envelopes to expire</returns>
        public SignatureEnvelope[] GetEnvelopesToExpire(DateTime dateTime)
        {
            // Builds on the unexecuted in-progress query. An envelope expires when it is not a
            // demo, ExpireTime (in days) is positive, the minutes since StatusDateTime reach
            // ExpireTime × 1440, and at least one recipient has not signed. Example: ExpireTime 2
            // needs 2880 minutes, so a status set 47 hours earlier is not yet due.
            var envelopes = GetByStatus(EnvelopeStatus.Inprogress);
            // A null from GetByStatus means building the query failed, and it is reported as
            // nothing to expire.
            if (envelopes == null) return new SignatureEnvelope[] { };
            return (from entity in envelopes
                    where !entity.IsDemo && entity.ExpireTime > 0 && EntityFunctions.DiffMinutes(entity.StatusDateTime, dateTime) >= ((int?)(int)(1440d * (double)entity.ExpireTime))
                    && entity.SignatureEnvelopeRecipients.OrderBy(a => a.Order).Any(a => a.StatusId != (int)EnvelopeRecipientStatus.Signed)
                    select entity).ToArray();
        }


        /// <summary>
        /// Gets recipients to expire
        /// </summary>
        /// <param name="dateTime">Date and time of closing to check</param>
        /// <returns>Recipients to expire</returns>
        public SignatureEnvelopeRecipient[] GetRecipientsToExpire(DateTime dateTime)
        {
            // Per-step expiry: a recipient still in Notified status expires when the minutes since
            // its own StatusDateTime reach the envelope's StepExpireTime × 1440. Example:
            // StepExpireTime 1 expires a recipient after 1440 minutes in Notified.
            var envelopes = GetByStatus(Data.Signature.EnvelopeStatus.Inprogress);
            if (envelopes == null) return new SignatureEnvelopeRecipient[] { };


            var recipients = (ObjectQuery<SignatureEnvelopeRecipient>)(from entity in envelopes
                    where !entity.IsDemo && entity.StepExpireTime > 0
                    from recipient in entity.SignatureEnvelopeRecipients
                    select new { envelope = entity, recipient })
                    .Where(entity => entity.recipient.StatusId == (int)EnvelopeRecipientStatus.Notified &&
                        EntityFunctions.DiffMinutes(entity.recipient.StatusDateTime, dateTime) >= ((int?)(int)(1440d * (double)entity.envelope.StepExpireTime)))
                    .Select(entity => entity.recipient);
            // The envelope-level includes from GetByStatus do not carry over to a query that
            // selects recipients. This query is therefore cast again to set the merge option and
            // to include each recipient's envelope and invite.
            recipients.MergeOption = MergeOption.OverwriteChanges;

            return recipients
                    .Include("SignatureEnvelope")
                    .Include("SignatureInvite")
                    .ToArray();
        }


        /// <summary>
        /// Gets recipients to remind
        /// </summary>
        /// <param name="dateTime">Date and time of remind to check</param>
        /// <returns>Recipients to remind</returns>
        public SignatureEnvelopeRecipient[] GetRecipientsToRemind(DateTime dateTime)
        {
            var envelopes = GetByStatus(Data.Signature.EnvelopeStatus.Inprogress);
            if (envelopes == null) return new SignatureEnvelopeRecipient[] { };


            // Same shape as GetRecipientsToExpire, but the clock starts at NotificationDateTime
            // and the threshold comes from ReminderTime. Example: ReminderTime 0.5 reminds
            // Notified recipients 720 minutes after notification; envelopes whose ReminderTime is
            // 0 or below are skipped.
            var recipients = (ObjectQuery<SignatureEnvelopeRecipient>)(from entity in envelopes
                    where !entity.IsDemo && entity.ReminderTime > 0
                    from recipient in entity.SignatureEnvelopeRecipients
                    select new { envelope = entity, recipient })
                    .Where(entity => entity.recipient.StatusId == (int)EnvelopeRecipientStatus.Notified &&
                        EntityFunctions.DiffMinutes(entity.recipient.NotificationDateTime, dateTime) >= ((int?)(int)(1440d * (double)entity.envelope.ReminderTime)))
                    .Select(entity => entity.recipient);
            // OverwriteChanges and the includes give callers current recipient rows together with
            // their envelope and invite.
            recipients.MergeOption = MergeOption.OverwriteChanges;

            return recipients
                    .Include("SignatureEnvelope")
                    .Include("SignatureInvite")
                    .ToArray();
        }
    }
}
