/*
 * Wraps plan usage under the subscription_plan_usage root, which lacks the _response suffix other
 * roots use.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "subscription_plan_usage", Namespace = "")]
	[DataContract(Name = "subscription_plan_usage")]
	public class GetSubscriptionPlanUsageResponse : Response<GetSubscriptionPlanUsageResult>
	{
	}
}
