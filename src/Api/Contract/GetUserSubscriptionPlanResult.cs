/*
 * Result describing a user's plan by integer id and name together with its billing address; each
 * member keeps one lower-case name for both serializers.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// Result for GetUserSubscriptionPlan method.
	/// </summary>
	[DataContract]
	public class GetUserSubscriptionPlanResult : Result
	{
		[DataMember(Name = "id")]
		[XmlElement("id")]
		public int Id { get; set; }

		[DataMember(Name = "name")]
		[XmlElement("name")]
		public string Name { get; set; }
		
		[DataMember(Name = "billing_address")]
		[XmlElement("billing_address")]
		public BillingAddressInfo BillingAddress { get; set; }
	}
}
