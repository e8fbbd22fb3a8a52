/*
 * Carries one bill record: the plan usage fields inherited from SubscriptionPlanUsageInfo plus the
 * billed user's name and billing time, serialized under the contract name bill.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "bill")]
    public class AccountBillInfo : SubscriptionPlanUsageInfo
    {
        [DataMember(Name = "userName")]
        [XmlElement("userName")]
        public string UserName { get; set; }

        [DataMember(Name = "billedOn")]
        [XmlElement("billedOn")]
        public DateTime BilledOn { get; set; }
    }
}
