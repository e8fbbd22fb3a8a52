/*
 * Result of referer entries, each written in XML as a repeated referers element without a wrapper.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetReferersResult : Result
	{
		[DataMember(Name = "referers")]
		[XmlElement("referers")]
		public RefererInfo[] Referers { get; set; }
	}
}
