/*
 * Exposes storage for signature form participant documents through the inherited generic
 * repository and adds no queries of its own. The constructor only forwards the context to the base
 * class.
 */
namespace Groupdocs.Data.MsSql.Signature
{
    /// <summary>
    /// Signature Form Participant Document repository
    /// </summary>
    public class SignatureFormParticipantDocumentRepository : EntitiesRepository<SignatureFormParticipantDocument>, IRepository<SignatureFormParticipantDocument>, Groupdocs.Data.Signature.ISignatureFormParticipantDocumentRepository
    {
        public SignatureFormParticipantDocumentRepository(IWelletraDb context)
            : base(context)
        {
        }
    }
}
