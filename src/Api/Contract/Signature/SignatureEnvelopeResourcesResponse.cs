using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
	/// <summary>
	/// Describes response for SignatureEnvelopeResources
	/// </summary>
	[XmlRoot( "signature_envelope_resources_response", Namespace = "" )]
	[DataContract( Name = "signature_envelope_resources_response" )]
    public class SignatureEnvelopeResourcesResponse : Response<SignatureEnvelopeResourcesResult>
    {

    }
}
