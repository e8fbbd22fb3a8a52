/*
 * Result holding a plan and its usage as two SubscriptionPlanUsageInfo values, plus when usage was
 * last reset.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetSubscriptionPlanUsageResult : Result
	{
		[DataMember(Name = "subscription_plan")]
		[XmlElement("subscription_plan")]
		public SubscriptionPlanUsageInfo SubscriptionPlan { get; set; }

		[DataMember(Name = "usage")]
		[XmlElement("usage")]
		public SubscriptionPlanUsageInfo Usage { get; set; }

		/// <summary>
		/// A plain string; no date parsing or format check happens here.
		/// </summary>
		[DataMember(Name = "last_reset_date")]
		[XmlElement("last_reset_date")]
		public string LastResetDate { get; set; }
	}
}
