/*
 * Holds a billing address as twelve string fields, each mapped to an explicit element name under
 * the root billing_address. No field is validated or required here, so any of them may arrive null
 * or empty.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "billing_address")]
    [XmlRoot("billing_address")]
    public class BillingAddressInfo
    {
        [DataMember(Name = "address1")]
        [XmlElement("address1")]
        public string Address1 { get; set; }

        [DataMember(Name = "address2")]
        [XmlElement("address2")]
        public string Address2 { get; set; }

        [DataMember(Name = "city")]
        [XmlElement("city")]
        public string City { get; set; }

        [DataMember(Name = "company")]
        [XmlElement("company")]
        public string Company { get; set; }

        [DataMember(Name = "country")]
        [XmlElement("country")]
        public string Country { get; set; }

        [DataMember(Name = "email")]
        [XmlElement("email")]
        public string Email { get; set; }

        [DataMember(Name = "fax")]
        [XmlElement("fax")]
        public string Fax { get; set; }

        /// <summary>
        /// firstName and lastName are the only camelCase wire names in this class; the attribute
        /// strings, not the property names, fix the serialized form, so renaming a property leaves
        /// that form unchanged.
        /// </summary>
        [DataMember(Name = "firstName")]
        [XmlElement("firstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "lastName")]
        [XmlElement("lastName")]
        public string LastName { get; set; }

        [DataMember(Name = "phone")]
        [XmlElement("phone")]
        public string Phone { get; set; }

        [DataMember(Name = "state")]
        [XmlElement("state")]
        public string State { get; set; }

        [DataMember(Name = "zip")]
        [XmlElement("zip")]
        public string Zip { get; set; }
    }
}
