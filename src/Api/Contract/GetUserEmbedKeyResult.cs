/*
 * Holds one UserEmbedKeyInfo in a backing field, exposed through a plain property written under
 * the key element.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// Result for GetUserEmbedKey operation.
	/// </summary>
	public class GetUserEmbedKeyResult : Result
	{
		private UserEmbedKeyInfo key;

		[DataMember(Name = "key")]
		[XmlElement("key")]
		public UserEmbedKeyInfo Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

	}
}
