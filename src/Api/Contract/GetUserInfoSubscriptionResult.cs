/*
 * Result pairing a name with plan metrics from the payments namespace, both held in backing
 * fields.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	public class GetUserInfoSubscriptionResult : Result
	{
		private string name;
		private Groupdocs.Payments.ProductMetrics[] subscriptionPlans;

		/// <summary>
		/// Has no XmlElement, so XmlSerializer writes it under the member name Name.
		/// </summary>
		[DataMember(Name = "name")]
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		[DataMember(Name = "plans")]
        [XmlArray("plans")]
        [XmlArrayItem("plan")]
        public Groupdocs.Payments.ProductMetrics[] SubscriptionPlans
		{
			get { return this.subscriptionPlans; }
			set { this.subscriptionPlans = value; }
		}

    }
}
