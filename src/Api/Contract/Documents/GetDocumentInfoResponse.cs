using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract.Documents
{
    /// <summary>
    /// Document info response
    /// </summary>
    [XmlRoot("docinfo_response", Namespace = "")]
    [DataContract(Name = "docinfo_response")]
    public class GetDocumentInfoResponse : Response<GetDocumentInfoResult>
    {
    }
}
