/*
 * Result pairing available plan metrics with the user's current subscription.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetSubscriptionPlanResult : Result
	{
		/// <summary>
		/// Written as metrics, not by the property name, and in XML as repeated metrics elements.
		/// </summary>
		[DataMember(Name = "metrics")]
		[XmlElement("metrics")]
		public Groupdocs.Payments.ProductMetrics[] SubscriptionPlans { get; set; }

		[DataMember(Name = "subscription")]
		[XmlElement("subscription")]
		public SubscriptionPlanInfo UserSubscription { get; set; }

	}
}
