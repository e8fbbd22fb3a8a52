/*
 * Loads single signature form fields by Id or by GUID. Both lookups cast the filtered query to an
 * Entity Framework ObjectQuery so they can set OverwriteChanges. That setting replaces any copies
 * the context already tracks with current database values. They then eager-load related
 * participant data through Include paths before taking the first match.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Groupdocs.Logging;

namespace Groupdocs.Data.MsSql.Signature
{
    /// <summary>
    /// Signature form fields repository
    /// </summary>
    public class SignatureFormFieldRepository : EntitiesRepository<SignatureFormField>, IRepository<SignatureFormField>, Groupdocs.Data.Signature.ISignatureFormFieldRepository
    {
        public SignatureFormFieldRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets data by id
        /// </summary>
        /// <param name="id">Id</param>
        public override SignatureFormField Get(decimal id)
        {
            try
            {
                // The cast is needed because MergeOption is a property of ObjectQuery, and it has
                // to be set before the query executes in FirstOrDefault.
                var data = (ObjectQuery<SignatureFormField>)_context.SignatureFormFields.Where(d => d.Id == id);
                data.MergeOption = MergeOption.OverwriteChanges;
                // Returns null when no field has this Id, and also after logging any exception the
                // query throws.
                return data.Include("SignatureFormParticipant.Contact").FirstOrDefault();
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Cannot find SignatureFormParticipant {0}", id), e);
                return null;
            }
        }

        /// <summary>
        /// Gets form field by GUID
        /// </summary>
        public SignatureFormField GetByGuid(string guid)
        {
            try
            {
                var data = (ObjectQuery<SignatureFormField>)_context.SignatureFormFields.Where(p => p.Guid == guid);
                data.MergeOption = MergeOption.OverwriteChanges;
                // Loads the participant's documents, contact and form together with the field, so
                // callers can read them without extra database round trips.
                return data.Include("SignatureFormParticipant.SignatureFormParticipantDocuments").Include("SignatureFormParticipant.Contact").Include("SignatureFormParticipant.SignatureForm")
                       .FirstOrDefault();
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Cannot find SignatureFormParticipant {0}", guid), e);
                return null;
            }
        }
    }
}
