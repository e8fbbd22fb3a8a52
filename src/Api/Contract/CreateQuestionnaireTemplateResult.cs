/*
 * Result of creating a questionnaire template: the document id as a string, plus the template's
 * fields.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class CreateQuestionnaireTemplateResult : Result
    {
        [XmlElement("documentId")]
        [DataMember(Name = "documentId")]
        public string DocumentId { get; set; }
        /// <summary>
        /// XML writes the fields inside one templateFields wrapper, with a field element for each
        /// entry.
        /// </summary>
        [XmlArray("templateFields"),
        XmlArrayItem("field")]
        [DataMember(Name = "templateFields")]
        public TemplateField[] TemplateFields { get; set; }
    }
}
