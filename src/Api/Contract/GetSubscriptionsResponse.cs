/*
 * Wraps GetUsersReportResult, a list of user report entries, under the subscriptions_response root
 * element.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "subscriptions_response", Namespace = "")]
	[DataContract(Name = "subscriptions_response")]
    public class GetSubscriptionsResponse : Groupdocs.Api.Contract.Response<GetUsersReportResult>
    {
    }

}
