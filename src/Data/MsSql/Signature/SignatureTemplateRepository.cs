using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Text.RegularExpressions;
using Groupdocs.Common;
using Groupdocs.Data.Signature;
using Groupdocs.Logging;

namespace Groupdocs.Data.MsSql.Signature
{
    /// <summary>
    /// Signature template repository
    /// </summary>
    public class SignatureTemplateRepository : EntitiesRepository<SignatureTemplate>, IRepository<SignatureTemplate>, ISignatureTemplateRepository
    {
        /// <summary>
        /// Creates the repository on the given context
        /// </summary>
        public SignatureTemplateRepository(IWelletraDb context) : base(context)
        {
        }


        /// <summary>
        /// Get by id (including all related tables)
        /// </summary>
        public override SignatureTemplate Get(decimal id)
        {
            try
            {
                var query = (ObjectQuery<SignatureTemplate>)_context.SignatureTemplates
                    .Where(doc => doc.Id == id);
                // OverwriteChanges replaces values of entities already tracked by this context
                // with database values, so stale copies are not returned.
                query.MergeOption = MergeOption.OverwriteChanges;
                return query
                    .Include("SignatureTemplateRecipients")
                    .Include("SignatureTemplateRecipients.SignatureUser")
                    .Include("SignatureTemplateDocuments")
                    .Include("SignatureTemplateTags")
                    .Include("SignatureFields")
                    .FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("SignatureTemplateRepository.Get error. Message: {0}", id), ex);
                return null;
            }
        }

        /// <summary>
        /// Gets template by id of template using predefined Guid
        /// </summary>
        /// <param name="templateId">Guid of template</param>
        public SignatureTemplate GetByGuid(string templateId)
        {
            try
            {
                var query = (ObjectQuery<SignatureTemplate>)this._context.SignatureTemplates
                    .Where(t => t.Guid == templateId);
                query.MergeOption = MergeOption.OverwriteChanges;
                return query
                    .Include("SignatureTemplateRecipients")
                    .Include("SignatureTemplateRecipients.SignatureUser")
                    .Include("SignatureTemplateDocuments")
                    .Include("SignatureTemplateTags")
                    .Include("SignatureFields")
                    .FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Can't load template with templateId: {0}", templateId), ex);
                return null;
            }
        }

        /// <summary>
        /// Checks if double template name exists (templates owned by the same user)
        /// </summary>
        public bool IsTemplateNameExists(long userId, string templateName)
        {
            return IsTemplateNameExists( userId, templateName, -1 );
        }

        /// <summary>
        /// Checks if double template name exists, but check for existing names with exclusion of current template id.
        /// </summary>
        public bool IsTemplateNameExists(long userId, string templateName, decimal templateId)
        {
            // A templateId of -1 means no template is excluded.
            return _context.SignatureTemplates
                .Count(
                    doc =>
                    doc.UserId == userId &&
                    doc.Name == templateName &&
                    (templateId == -1 || doc.Id != templateId)) > 0;
        }


        /// <summary>
        /// Method returns all templates for user.
        /// </summary>
        public PagedResult<SignatureTemplate> GetForUser(
            decimal id,
            int page,
            int itemsPerPage,
            string documentGuid,
            string recipientName,
            string name,
            string tag)
        {
            try
            {
                // Skip needs an ordered query, so ordering by Id is set before the filters and
                // paging.
                var data = this._context.SignatureTemplates
                    .Where(template => template.UserId == id)
                    .OrderByDescending(template => template.Id)
                    .AsQueryable();

                if (!string.IsNullOrEmpty(documentGuid))
                {
                    data = data.Where(
                        template =>
                        template.SignatureTemplateDocuments.Any(
                            document => document.OriginalDocumentMD5 == documentGuid));
                }

                if (!string.IsNullOrEmpty(recipientName))
                {
                    data = data.Where(
                        template =>
                        template.SignatureTemplateRecipients.Any(
                            recipient => recipient.Nickname == recipientName));
                }

                if (!string.IsNullOrEmpty(name))
                {
                    data = data.Where(template => template.Name.Contains(name));
                }

                if (!string.IsNullOrEmpty(tag))
                {
                    data =
                       data.Where(
                            template => template.SignatureTemplateTags.Any(sigTag => sigTag.Name == tag));
                }

                // The total counts every filtered template, not just the current page.
                var count = data.Count();
                // For example, 25 items at 10 per page gives 3 pages. If itemsPerPage is 0, the
                // division is not finite and Convert.ToInt32 throws, which the catch turns into an
                // empty result.
                var pages = Convert.ToInt32(System.Math.Ceiling((float) count/itemsPerPage));

                if (page < 1)
                {
                    page = 1;
                }

                // The upper clamp runs last, so an out-of-range page returns the last page instead
                // of an empty one.
                if (page > pages)
                {
                    page = pages;
                }

                var skip = (page - 1)*itemsPerPage;
                data = data.Skip(skip).Take(itemsPerPage);

                // The cast works because the filtered and paged query still comes from the EF
                // context, which lets MergeOption and Include be applied.
                var query = (ObjectQuery<SignatureTemplate>)data;
                query.MergeOption = MergeOption.OverwriteChanges;

                // The includes are added after Skip and Take, so related rows load only for the
                // current page.
                query = query.Include("SignatureTemplateRecipients");
                query = query.Include("SignatureTemplateRecipients.SignatureUser");
                query = query.Include("SignatureTemplateDocuments");
                query = query.Include("SignatureTemplateTags");
                query = query.Include("SignatureFields");

                return new PagedResult<SignatureTemplate>()
                                {
                                    Count = count,
                                    Entities = query.ToArray<SignatureTemplate>()
                                };
            }
            catch (Exception)
            {
               // Any failure, including a bad page size, gives an empty page with Count 0 instead
               // of an exception.
               return new PagedResult<SignatureTemplate>()
                               {
                                   Count = 0,
                                   Entities = new SignatureTemplate[0]
                               };
            }
        }

        /// <summary>
        /// Attaches the recipient to template.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="recipient">The recipient.</param>
        public bool AddTemplateRecipient(SignatureTemplate template, SignatureTemplateRecipient recipient)
        {
            try
            {
                template.SignatureTemplateRecipients.Add(recipient);
                // Commit saves every pending change in the context, not only this recipient.
                base.Commit();
                return true;
            }
            catch (System.Data.DataException)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the unique name among all ones matching the pattern (Template Name (1))
        /// </summary>
        /// <param name="userId">Id of the user.</param>
        /// <param name="templateName">Pattern Name of the template.</param>
        /// <param name="templateId">Id of the template.</param>
        /// <returns>The proper name using pattern "Template Name (1)"</returns>
        public string GetUniqueTemplateName(long userId, string templateName, decimal templateId)
        {
            // The database strips the "Name (" prefix. Names that only start with templateName,
            // such as "Contract draft", pass this filter and are dropped later. The template with
            // templateId is excluded so it does not count against itself.
            var clearName = this._context.SignatureTemplates
                .Where(
                    doc =>
                    doc.UserId == userId &&
                    doc.Name.StartsWith(templateName) &&
                    doc.Id != templateId)
                .Select(doc => doc.Name != templateName ? doc.Name.Replace(templateName + " (", string.Empty) : "0")
                .ToList();

            // Regex cannot run in SQL, so digits are checked in memory after ToList. For
            // "Contract" with "Contract", "Contract (2)" and "Contract (5)", the values are "0",
            // "2)" and "5)", which keep 0, 2 and 5, so the result is "Contract (6)". The length
            // limit keeps at most 10 digits.
            var names = clearName.Where(a => Regex.IsMatch(a.Replace("(", string.Empty).Replace(")", string.Empty), @"^\d+$") && a.Replace("(", string.Empty).Replace(")", string.Empty).Length < 11)
                .Select(a => (Convert.ToInt64(a.Replace("(", string.Empty).Replace(")", string.Empty))))
                .ToList();

            // With no template of that name or its numbered copies, templateName is returned
            // unchanged.
            if (!names.IsAny())
            {
                return templateName;
            }

            long max = names.Max();
            return string.Format("{0} ({1})", templateName, max+1);
        }
    }
}
