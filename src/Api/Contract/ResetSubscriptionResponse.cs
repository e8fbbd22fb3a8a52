/*
 * Response envelope for a subscription reset, rooted at reset_subscription_response and holding a
 * ResetSubscriptionResult.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("reset_subscription_response", Namespace = "")]
    [DataContract(Name = "reset_subscription_response")]
    public class ResetSubscriptionResponse : Response<ResetSubscriptionResult>
    {
    }
}
