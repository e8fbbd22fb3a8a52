using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Describes response for GetDocumentField
    /// </summary>
    [XmlRoot("signature_envelope_field_response", Namespace = "")]
    [DataContract(Name = "signature_envelope_field_response")]
    public class SignatureEnvelopeFieldResponse : Response<SignatureEnvelopeFieldResult>
    {

    }
}
