/*
 * Result carrying one numeric account id as the account_id element, returned inside
 * DeleteAccountResponse.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteAccountResult : Result
    {
        [XmlElement("account_id")]
        [DataMember(Name = "account_id")]
        public decimal AccountId { get; set; }
    }
}
