/*
 * Envelope named delaccount_response that wraps a DeleteAccountResult for XML and data-contract
 * serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("delaccount_response", Namespace = "")]
    [DataContract(Name = "delaccount_response")]
    public class DeleteAccountResponse : Response<DeleteAccountResult>
    {
    }
}
