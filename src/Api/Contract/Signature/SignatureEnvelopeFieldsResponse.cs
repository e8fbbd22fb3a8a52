using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Describes response for GetDocumentFields
    /// </summary>
    [XmlRoot("signature_envelope_fields_response", Namespace = "")]
    [DataContract(Name = "signature_envelope_fields_response")]
    public class SignatureEnvelopeFieldsResponse : Response<SignatureEnvelopeFieldsResult>
    {

    }
}
