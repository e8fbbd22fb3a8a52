/*
 * Names one choice of a select-type field and, optionally, where it sits. TemplateEditorField
 * holds an array of these in Options.
 */
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Option for Select Type Field
    /// </summary>
    [DataContract(Name = "fieldOption")]
    public class TemplateEditorFieldOption
    {
        [XmlElement("name")]
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [XmlElement("rect")]
        [DataMember(Name = "rect")]
        public Rectangle? Rect { get; set; }
    }
}
