/*
 * Envelope named echo_response that wraps an EchoResult for XML and data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("echo_response", Namespace = "")]
    [DataContract(Name = "echo_response")]
    public class EchoResponse : Response<EchoResult>
    {
    }
}
