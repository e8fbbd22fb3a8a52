/*
 * Reads signature form field locations from the shared database context through Entity Framework
 * LINQ queries. Both lookups build the query and materialize it with ToArray inside a try block,
 * so database errors surface there and become a null result instead of an exception. Callers must
 * therefore tell null (failure) apart from an empty array (no matching rows).
 */
using System;
using System.Linq;
using Groupdocs.Logging;

namespace Groupdocs.Data.MsSql.Signature
{
    /// <summary>
    /// Signature Form field locations repository
    /// </summary>
    public class SignatureFormFieldLocationRepository : EntitiesRepository<SignatureFormFieldLocation>, IRepository<SignatureFormFieldLocation>, Groupdocs.Data.Signature.ISignatureFormFieldLocationRepository
    {
        public SignatureFormFieldLocationRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets field locations by document id
        /// </summary>
        /// <returns>form locations</returns>
        public SignatureFormFieldLocation[] GetByDocumentId(decimal documentId)
        {
            // Any exception here yields null with nothing logged.
            try
            {
                // Matches through the related form document's Id, and orders the results by
                // descending location Id.
                return _context.SignatureFormFieldLocations.Where(l => l.SignatureFormDocument.Id == documentId)
                    .OrderByDescending(d => d.Id).ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the locations by form guid and document guid
        /// </summary>
        public SignatureFormFieldLocation[] GetFormLocations(string formGuid, string documentGuid, string participantGuid)
        {
            try
            {
                var formLocations =
                    _context.SignatureFormFieldLocations.Where(l => l.SignatureFormField.SignatureForm.Guid == formGuid);
                // Each optional filter is added only when its argument has non-whitespace text, so
                // null or blank values for both return every location of the form.
                if (!string.IsNullOrWhiteSpace(documentGuid))
                {
                    formLocations = formLocations.Where(l => l.FormDocumentGuid == documentGuid);
                }
                if (!string.IsNullOrWhiteSpace(participantGuid))
                {
                    formLocations =
                        formLocations.Where(l => l.SignatureFormField.SignatureFormParticipant.Guid == participantGuid);
                }
                // The composed query executes here, which is why this call must stay inside the
                // try block.
                return formLocations.ToArray();
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("Cannot get signature document from db {0}, {1}", documentGuid, participantGuid), e);
                return null;
            }
        }
    }
}
