/*
 * Loads signature forms through an Entity Framework context and answers per-user name and listing
 * queries. Each load sets MergeOption.OverwriteChanges, so forms already tracked by the context
 * are refreshed from the database. Related collections come in through string-named Include calls.
 * GetByGuid and GetByGuidForParticipant also run a second query for form fields and discard its
 * list; that query only serves to load the fields into the same context as the form. Failed
 * lookups are logged and return null, while a failed listing returns an empty page.
 */
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Data.Signature;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Groupdocs.Logging;

namespace Groupdocs.Data.MsSql.Signature
{
    public class SignatureFormRepository : EntitiesRepository<SignatureForm>, ISignatureFormRepository
    {
        public SignatureFormRepository(IWelletraDb context) : base(context)
        {
        }

        public override SignatureForm Get(decimal id)
        {
            try
            {
                var query = (ObjectQuery<SignatureForm>)_context.SignatureForms.Where(form => form.Id == id);
                // With OverwriteChanges, database values replace pending edits on an already
                // tracked form with the same key.
                query.MergeOption = MergeOption.OverwriteChanges;
                // FirstOrDefault yields null when no form has this id.
                return query.Include("SignatureFormParticipants")
                    .Include("SignatureFormDocuments")
                    .Include("SignatureFormTags")
                    .Include("Logs").Include("ApiLogs").Include("FormFields")
                    .FirstOrDefault();
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into null, so callers cannot tell a failure
                // from a missing form.
                Logger.Error(string.Format("GetFormById failed. formId={0}", id), ex);
                return null;
            }
        }

        public SignatureForm GetByGuid(string guid, bool includeParticipants = false, bool includeFields = false)
        {
            try
            {
                var query = (ObjectQuery<SignatureForm>)_context.SignatureForms.Where(f => f.Guid == guid);
                query.MergeOption = MergeOption.OverwriteChanges;
                query = query.Include("SignatureFormTags").Include("Logs").Include("ApiLogs")
                    .Include("SignatureFormDocuments");
                // Participants are loaded only on request, which keeps the default query smaller.
                if (includeParticipants)
                {
                    query = query.Include("SignatureFormParticipants");
                }
                var form = query.FirstOrDefault();

                if (form != null)
                {
                    // Only fields not assigned to a participant (ParticipantId null) are loaded,
                    // together with their answer items. ToList forces the query to run, and its
                    // result is not kept.
                    if (includeFields)
                    {
                        var fields =
                            (ObjectQuery<SignatureFormField>)_context.SignatureFormFields.Where(
                                f => f.FormId == form.Id && f.ParticipantId == null);
                        fields.MergeOption = MergeOption.OverwriteChanges;
                        fields.Include("SignatureFormAnswerItems").ToList();
                    }
                }

                return form;
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("GetFormByGuid failed. guid={0}", guid), ex);
                return null;
            }
        }

        public SignatureForm GetByGuidForParticipant(string guid, string participantGuid)
        {
            try
            {
                var query =
                    (ObjectQuery<SignatureForm>)_context.SignatureForms.Where(f => f.Guid == guid);
                query.MergeOption = MergeOption.OverwriteChanges;
                query = query.Include("SignatureFormDocuments")
                        .Include("SignatureFormTags")
                        .Include("Logs");

                var form = query.FirstOrDefault();
                SignatureFormParticipant participant = null;
                if (form != null)
                {
                    // The participant is looked up within this form only, so a participant guid
                    // belonging to another form gives null.
                    participant =
                        _context.SignatureFormParticipants.FirstOrDefault(
                            p => p.SignatureFormId == form.Id && p.Guid == participantGuid);
                }

                if (form != null && participant != null)
                {
                    // Fields are loaded only when both the form and the participant exist. The
                    // cast to decimal? lets the participant id be compared with the nullable
                    // ParticipantId column.
                    var fields =
                        (ObjectQuery<SignatureFormField>)_context.SignatureFormFields.Where(
                            f => f.FormId == form.Id && f.ParticipantId == (decimal?) participant.Id);
                    fields.MergeOption = MergeOption.OverwriteChanges;
                    fields.Include("SignatureFormAnswerItems").ToList();
                }
                return form;
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("GetFormByGuid failed. guid={0}", guid), ex);
                return null;
            }
        }

        public bool IsFormNameExists(long userId, string formName)
        {
            // Passing -1 means no form is excluded from the name check.
            return IsFormNameExists(userId, formName, new decimal(-1));
        }

        public bool IsFormNameExists(long userId, string formName, decimal formId)
        {
            // Counts the user's forms with exactly this name. Any formId other than -1 excludes
            // that form, so keeping a form's current name is not reported as a clash.
            return
                _context.SignatureForms.Count(
                    form => (form.UserId == userId && form.Name == formName && (formId == new decimal(-1) || form.Id != formId))) > 0;
        }

        public PagedResult<SignatureForm> GetForUser(decimal id, string email, string status, int page, int itemsPerPage,
            string originalDocumentMD5, string date, string name, string tag, string orderBy = null, bool orderAsc = true)
        {
            try
            {
                // TryParse sets statusShort to 0 on failure, which is why it is reset to MinValue
                // afterwards. An empty or unparsable status therefore applies no status filter.
                var statusShort = Int16.MinValue; // using this value as null
                if (!string.IsNullOrEmpty(status) && !Int16.TryParse(status, out statusShort))
                {
                    statusShort = Int16.MinValue;
                }
                var entities =
                    _context.SignatureForms
                        .Where(form => form.UserId == id)
                        .OrderByDescending(form => form.Id).AsQueryable();

                if (!string.IsNullOrEmpty(name))
                {
                    entities =
                        entities.Where(form => form.Name.Contains(name));
                }

                if (!string.IsNullOrEmpty(date))
                {
                    // Convert.ToDateTime parses with the current culture. Bad input throws and
                    // ends in the empty-page result. TruncateTime compares only the date part of
                    // the creation time.
                    var targetDate = Convert.ToDateTime(date).Date;
                    entities = entities.Where(form => EntityFunctions.TruncateTime(form.CreatedDateTime) == targetDate);
                }

                if (!string.IsNullOrEmpty(originalDocumentMD5))
                {
                    entities = entities.Where(
                            form => form.SignatureFormDocuments.Any(d => d.OriginalDocumentMD5 == originalDocumentMD5));
                }

                if (statusShort != Int16.MinValue)
                {
                    // A status below -1 excludes a status instead of selecting it: "-3" keeps
                    // every form whose StatusId is not 3. Values of -1 and above match exactly.
                    if (statusShort < -1)
                    {
                        entities =
                            entities.Where(
                                form => form.StatusId != statusShort*(-1));
                    }
                    else
                    {
                        entities =
                            entities.Where(
                                form => form.StatusId == statusShort);
                    }
                }

                if (!string.IsNullOrEmpty(tag))
                {
                    entities =
                        entities.Where(
                            form => form.SignatureFormTags.Any(t => t.Name == tag));
                }

                if (!string.IsNullOrEmpty(orderBy))
                {
                    entities = entities.OrderBy(orderBy, orderAsc);
                }

                // Count is the total number of filtered forms before paging. For example, 25 forms
                // at 10 per page give 3 pages.
                var count = entities.Count();
                var pages = Convert.ToInt32(Math.Ceiling((float) count/itemsPerPage));

                // The requested page is clamped into 1..pages. In the example, page 5 becomes 3,
                // which skips 20 forms and returns the last 5.
                if (page < 1)
                {
                    page = 1;
                }
                if (page > pages)
                {
                    page = pages;
                }

                var skip = (page - 1)*itemsPerPage;
                entities = entities.Skip(skip).Take(itemsPerPage);

                // Includes and the merge option are applied to the already paged query, so related
                // data is fetched only for the returned forms.
                var query = ((ObjectQuery<SignatureForm>)entities);
                query.MergeOption = MergeOption.OverwriteChanges;
                query =
                    query.Include("SignatureFormParticipants").Include("SignatureFormDocuments").Include("Logs")
                        .Include("SignatureFormTags");

                return new PagedResult<SignatureForm>()
                {
                    Count = count,
                    Entities = query.ToArray()
                };
            }
            catch (Exception ex)
            {
                // Any exception yields Count 0 with no entities, and nothing is logged.
                return new PagedResult<SignatureForm>()
                {
                    Count = 0,
                    Entities = new SignatureForm[0]
                };
            }
        }

        public DateTime[] GetCreatedDatesDistinctByUserGuid(string guid, params FormStatus[] statuses)
        {
            try
            {
                // Statuses are converted to ints so that Contains can be used in the database
                // query. With no statuses given, the list is empty and no form matches.
                var statusIds = statuses.Select(s => Convert.ToInt32(s)).ToList();
                // AsEnumerable moves the date handling into memory. Each creation time is cut to
                // its date and duplicates are removed, so two forms created on the same day at
                // different times give one date.
                return
                    _context.SignatureForms.Where(
                        f => f.UserGuid == guid && statusIds.Contains((int) f.StatusId))
                        .AsEnumerable()
                        .Select(f => f.CreatedDateTime)
                        .ToArray().OrderByDescending(d => d.Date).Select(d => d.Date).Distinct().ToArray();
            }
            catch (Exception) // no errors
            {
                return new DateTime[0];
            }
        }

        public string GetUniqueFormName(long userId, string formName, decimal formId)
        {
            // Each matching name is reduced to what remains after removing formName; the exact
            // name counts as 0.
            var similarNames =
                _context.SignatureForms.Where(
                    f => f.UserId == userId && f.Name.StartsWith(formName) && f.Id != formId)
                    .Select(f => f.Name.Replace(formName, "") != ""? f.Name.Replace(formName, "") : "0").ToList();
            // Parentheses are stripped, and a remainder counts only if it is all digits and under
            // 11 characters, which keeps Convert.ToInt64 within range. For example, with formName
            // "Contract", the existing names "Contract", "Contract(2)" and "Contract copy" reduce
            // to "0", "(2)" and " copy", which gives the numbers 0 and 2.
            var nums =
                similarNames.Where(
                    a => Regex.IsMatch(a.Replace("(", "").Replace(")", ""), @"^\d+$") && a.Replace("(", "").Replace(")", "").Length < 11)
                    .Select(a => Convert.ToInt64(a.Replace("(", "").Replace(")", ""))).ToList();
            // With no form of that name or a numbered suffix, the requested name is returned
            // unchanged.
            if (!nums.HasElements()) return formName;
            // The next free suffix is one above the highest number found. In the example, 2 gives
            // "Contract(3)", and if only the exact name exists, 0 gives "Contract(1)".
            var maxNum = nums.Max();
            return string.Format("{0}({1})", formName, maxNum + 1);
        }
    }
}
