using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
	/// <summary>
	/// Class for information about result for SignatureEnvelope
	/// </summary>
	[DataContract]
	public class SignatureEnvelopeResult : Result
	{
		/// <summary>
		/// Gets or sets envelope
		/// </summary>
		[DataMember( Name = "envelope" )]
		[XmlElement( "envelope" )]
		public SignatureEnvelopeInfo Envelope {get; set; }
	}
}
