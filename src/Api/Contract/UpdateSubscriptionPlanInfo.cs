using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary> The information to update subscription plan.</summary>
    [XmlRoot("subscriptionPlan")]
    [DataContract(Name = "updateSubscriptionPlan")]
    public class UpdateSubscriptionPlanInfo
    {
        /// <summary> Gets or sets user count.</summary>
        /// <value> The number of users to purchase.</value>
        [DataMember(Name = "userCount")]
        [XmlElement("userCount")]
        public int? UserCount { get; set; }

        /// <summary> Gets or sets the promo code.</summary>
        /// <value> An optional promo code that corresponds to the associated discount.</value>
        [DataMember(Name = "promoCode")]
        [XmlElement("promoCode")]
        public string PromoCode { get; set; }
    }
}
