using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// User subscription plan response.
	/// </summary>
	[XmlRoot(ElementName = "product_response", Namespace = "")]
	[DataContract(Name = "product_response")]
	public class GetUserSubscriptionPlanResponse : Response<GetUserSubscriptionPlanResult>
	{
	}
}
