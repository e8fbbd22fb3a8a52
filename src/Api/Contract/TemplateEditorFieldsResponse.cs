using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Response from the template fields request
    /// </summary>
    [DataContract(Name = "template_editor_fields_response")]
    [XmlRoot("template_editor_fields_response", Namespace = "")]
    public class TemplateEditorFieldsResponse : Response<TemplateEditorFieldsResult>
    {
    }
}
