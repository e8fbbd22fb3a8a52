using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
	/// <summary>
	/// Class for information about result for GetDocumentRecipient
	/// </summary>
	[DataContract]
	public class SignatureEnvelopeRecipientsResult : Result
	{
		/// <summary>
		/// Gets or sets envelope identifier
		/// </summary>
		[DataMember( Name = "envelopeId" )]
		[XmlElement( "envelopeId" )]
		public string EnvelopeId {get; set; }

		/// <summary>
		/// Gets or sets array of the recipients
		/// </summary>
		[DataMember( Name = "recipients" )]
		[XmlArray( "recipients" )]
		[XmlArrayItem( "recipient" )]
		public SignatureEnvelopeRecipientInfo[] Recipients {get; set; }
	}
}
