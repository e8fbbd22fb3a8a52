/*
 * Result carrying one URL string under the url element.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetUrlResult : Result
	{
		[DataMember(Name = "url")]
		[XmlElement("url")]
		public string Url { get; set; }
	}
}
