using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
	/// <summary>
    /// Describes response for SignatureEnvelopeRecipient
    /// </summary>
    [XmlRoot( "signature_envelope_recipient_response", Namespace = "" )]
	[DataContract( Name = "signature_envelope_recipient_response" )]
    public class SignatureEnvelopeRecipientResponse : Response<SignatureEnvelopeRecipientResult>
    {

    }
}
