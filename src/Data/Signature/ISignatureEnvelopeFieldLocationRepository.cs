/*
 * Repository query for field locations matching an envelope GUID, document GUID and recipient
 * GUID.
 */
namespace Groupdocs.Data.Signature
{
    public interface ISignatureEnvelopeFieldLocationRepository : IRepository<SignatureEnvelopeFieldLocation>
    {
        SignatureEnvelopeFieldLocation[] GetEnvelopeLocations(string envelopeGuid, string documentGuid, string recipientGuid);
    }
}
