using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Subscription to product
    /// </summary>
    [XmlRoot("subscriptionPlan")]
    [DataContract(Name = "subscriptionPlan")]
    public class SubscriptionPlanInfo
    {
        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        /// <value>The product id.</value>
        [DataMember(Name = "productId")]
        [XmlElement("productId")]
        public int ProductId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the user count.
        /// </summary>
        /// <value>The user count.</value>
        [DataMember(Name = "userCount")]
        [XmlElement("userCount")]
        public int? UserCount { get; set; }

        /// <summary>
        /// Gets or sets the first name on card.
        /// </summary>
        /// <value>The first name on card.</value>
        [DataMember(Name = "firstNameOnCard")]
        [XmlElement("firstNameOnCard")]
        public string FirstNameOnCard { get; set; }

        /// <summary>
        /// Gets or sets the last name on card.
        /// </summary>
        /// <value>The last name on card.</value>
        [DataMember(Name = "lastNameOnCard")]
        [XmlElement("lastNameOnCard")]
        public string LastNameOnCard { get; set; }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>The number.</value>
        [DataMember(Name = "number")]
        [XmlElement("number")]
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets the expiration date.
        /// </summary>
        /// <value>The expiration date.</value>
        [DataMember(Name = "expirationDate")]
        [XmlElement("expirationDate")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the CVV.
        /// </summary>
        /// <value>The CVV.</value>
        [DataMember(Name = "cvv")]
        [XmlElement("cvv")]
        public string Cvv { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        [DataMember(Name = "address")]
        [XmlElement("address")]
        public BillingAddressInfo BillingAddress { get; set; }

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>The price.</value>
        [DataMember(Name = "price")]
        [XmlElement("price")]
        public double? Price { get; set; }

        /// <summary>
        /// Gets or sets the currency code.
        /// </summary>
        /// <value>The currency code.</value>
        [DataMember(Name = "currencyCode")]
        [XmlElement("currencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets the billing period.
        /// </summary>
        /// <value>The billing period.</value>
        [DataMember(Name = "billingPeriod")]
        [XmlElement("billingPeriod")]
        public int? BillingPeriod { get; set; }

        /// <summary>
        /// Gets or sets the promo code.
        /// </summary>
        /// <value>The promo code.</value>
        [DataMember(Name = "promoCode")]
        [XmlElement("promoCode")]
        public string PromoCode { get; set; }

        /// <summary>
        /// Gets or sets the next assesment date.
        /// </summary>
        /// <value>The next assesment date.</value>
        [DataMember(Name = "nextAssesmentDate")]
        [XmlElement("nextAssesmentDate")]
        public string NextAssesmentDate { get; set; }
    }
}
