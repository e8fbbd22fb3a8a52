using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{ 
	/// <summary>
    /// Describes response for SignatureEnvelope
    /// </summary>
    [XmlRoot( "signature_envelope_response", Namespace = "" )]
	[DataContract( Name = "signature_envelope_response" )]
    public class SignatureEnvelopeResponse : Response<SignatureEnvelopeResult>
    {

    }
}
