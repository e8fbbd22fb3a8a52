using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Document access info response
    /// </summary>
    [XmlRoot("docaccess_response", Namespace = "")]
    [DataContract(Name = "docaccess_response")]
    public class DocumentAccessInfoResponse : Response<DocumentAccessInfoResult>
    {
    }
}
