/*
 * Wraps GetSubscriptionPlanResult, the plan metrics and current subscription, under the
 * products_response root.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "products_response", Namespace = "")]
	[DataContract(Name = "products_response")]
	public class GetSubscriptionPlansResponse : Response<GetSubscriptionPlanResult>
	{
	}
}
