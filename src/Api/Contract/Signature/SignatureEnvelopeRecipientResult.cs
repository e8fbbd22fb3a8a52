using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
	/// <summary>
	/// Class for information about result for GetDocumentRecipient
	/// </summary>
	[DataContract]
	public class SignatureEnvelopeRecipientResult : Result
	{
		/// <summary>
		/// Gets or sets envelope identifier
		/// </summary>
		[DataMember( Name = "envelopeId" )]
		[XmlElement( "envelopeId" )]
		public string EnvelopeId {get; set; }

		/// <summary>
		/// Gets or sets recipient information
		/// </summary>
		[DataMember( Name = "recipient" )]
		[XmlElement( "recipient" )]
		public SignatureEnvelopeRecipientInfo Recipient {get; set; }
	}
}
