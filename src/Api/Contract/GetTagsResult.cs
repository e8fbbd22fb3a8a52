using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// Result for GetTags method.
	/// </summary>
	[DataContract]
	public class GetTagsResult : Result
	{
		/// <summary>
		/// Gets or sets document id.
		/// </summary>
		[DataMember(Name = "document_id")]
		[XmlElement("document_id")]
		public decimal DocumentId { get; set; }

		/// <summary>
		/// Gets or sets tags.
		/// </summary>
		[DataMember(Name = "tags")]
		[XmlArray("tags")]
		[XmlArrayItem("tag")]
		public string[] Tags { get; set; }
	}
}
