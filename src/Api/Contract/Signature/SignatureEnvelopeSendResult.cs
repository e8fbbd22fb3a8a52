using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
	/// <summary>
	/// Class for information about result for SignatureEnvelopeSend
	/// </summary>
	[DataContract]
	public class SignatureEnvelopeSendResult : Result
	{
		/// <summary>
		/// Gets or sets array of the recipients
		/// </summary>
		[DataMember( Name = "recipients" )]
		[XmlArray( "recipients" )]
		[XmlArrayItem( "recipient" )]
		public SignatureEnvelopeRecipientInfo[] Recipients {get; set; }
	}
}
