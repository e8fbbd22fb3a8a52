using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// GetUserEmbedKey operation response.
	/// </summary>
	[XmlRoot(ElementName = "user_embed_key_response", Namespace = "")]
	[DataContract(Name = "user_embed_key_response")]
	public class GetUserEmbedKeyResponse : Response<GetUserEmbedKeyResult>
	{
	}
}
