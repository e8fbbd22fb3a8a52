using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{ 
	/// <summary>
    /// Describes response for SignatureEnvelopeSend
    /// </summary>
    [XmlRoot( "signature_envelope_send_response", Namespace = "" )]
	[DataContract( Name = "signature_envelope_send_response" )]
    public class SignatureEnvelopeSendResponse : Response<SignatureEnvelopeSendResult>
    {

    }
}
