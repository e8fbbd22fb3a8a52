using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
	/// <summary>
	/// Class for information about result for SignatureEnvelopeResources
	/// </summary>
	[DataContract]
	public class SignatureEnvelopeResourcesResult : Result
	{
		/// <summary>
		/// Gets or sets array of documents
		/// </summary>
		[DataMember( Name = "documents" )]
		[XmlArray( "documents" )]
		[XmlArrayItem( "document" )]
		public SignatureEnvelopeDocumentInfo[] Documents { get; set; }

		/// <summary>
		/// Gets or sets array of recipients
		/// </summary>
		[DataMember( Name = "recipients" )]
		[XmlArray( "recipients" )]
		[XmlArrayItem( "recipient" )]
		public SignatureEnvelopeRecipientInfo[] Recipients { get; set; }

		/// <summary>
		/// Gets or sets array of dates
		/// </summary>
		[DataMember( Name = "dates" )]
		[XmlArray( "dates" )]
		[XmlArrayItem( "date" )]
		public string[] Dates {get; set; }

		/// <summary>
		/// Gets or sets array of tags
		/// </summary>
		[DataMember( Name = "tags" )]
		[XmlArray( "tags" )]
		[XmlArrayItem( "tags" )]
		public string[] Tags {get; set; }
	}
}
