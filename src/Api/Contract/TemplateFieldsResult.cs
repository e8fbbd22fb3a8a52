using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Result of the template fields request
    /// </summary>
    [DataContract(Name = "result")]
    public class TemplateFieldsResult : Result
    {
        /// <summary>
        /// Each TemplateField is written as a field element inside the fields wrapper.
        /// </summary>
        [XmlArray("fields")]
        [XmlArrayItem("field")]
        [DataMember(Name = "fields")]
        public TemplateField[] Fields { get; set; }
    }
}
