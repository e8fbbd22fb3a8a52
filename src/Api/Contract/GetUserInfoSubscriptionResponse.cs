/*
 * Wraps a user's name and subscription plans under the userInfoSubscription_response root, which
 * uses camelCase unlike most roots.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "userInfoSubscription_response", Namespace = "")]
	[DataContract(Name = "userInfoSubscription_response")]
    public class GetUserInfoSubscriptionResponse : Groupdocs.Api.Contract.Response<GetUserInfoSubscriptionResult>
    {
    }

}
