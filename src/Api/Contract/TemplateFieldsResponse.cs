using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Response from the template fields request
    /// </summary>
    [XmlRoot("templatefields_response", Namespace = "")]
    [DataContract(Name = "templatefields_response")]
    public class TemplateFieldsResponse : Response<TemplateFieldsResult>
    {
    }
}
