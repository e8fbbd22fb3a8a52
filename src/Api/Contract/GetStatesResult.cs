/*
 * Result passing through State objects from the payments namespace, each written in XML as a
 * repeated states element.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetStatesResult : Result
	{
		[DataMember(Name = "states")]
		[XmlElement("states")]
		public Groupdocs.Payments.State[] States { get; set; }

	}
}
