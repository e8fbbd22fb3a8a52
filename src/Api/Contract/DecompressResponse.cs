/*
 * Envelope named decompress_response that carries a DecompressRequestResult in XML and
 * data-contract form.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "decompress_response")]
    [XmlRoot("decompress_response", Namespace = "")]
    public class DecompressResponse : Response<DecompressRequestResult>
    {
    }
}
