/*
 * Repository contract for form participants: lookups by guid string and final MD5, and an array by
 * participant status.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureFormParticipantRepository : IRepository<SignatureFormParticipant>
    {
        SignatureFormParticipant GetByGuid(string guid);

        SignatureFormParticipant[] GetByStatus(FormParticipantStatus status);

        SignatureFormParticipant GetByFinalMd5(string md5);
    }
}
