using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
	/// <summary>
	/// Describes response for GetDocumentRecipients
	/// </summary>
	[XmlRoot( "signature_envelope_recipients_response", Namespace = "" )]
	[DataContract( Name = "signature_envelope_recipients_response" )]
	public class SignatureEnvelopeRecipientsResponse : Response<SignatureEnvelopeRecipientsResult>
	{

	}
}
