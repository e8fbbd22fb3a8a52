/*
 * Data shape for one questionnaire condition. It ties a field, a page and an answer to an action
 * and a comparison operator, and uses the same element names in XML and in data contracts.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;
namespace Groupdocs.Api.Contract.Data
{
    [DataContract(Name = "condition")]
    public class ConditionInfo
    {
        [DataMember(Name = "fieldId")]
        [XmlElement("fieldId")]
        public string FieldId { get; set; }
        /// <summary>
        /// A byte, so a page id can only hold values from 0 through 255.
        /// </summary>
        [DataMember(Name = "pageId")]
        [XmlElement("pageId")]
        public byte PageId { get; set; }
        [XmlElement("answerId")]
        [DataMember(Name = "answerId")]
        public string AnswerId { get; set; }
        [XmlElement("action")]
        [DataMember(Name = "action")]
        public ConditionAction ConditionAction { get; set; }
        /// <summary>
        /// Written under the wire name operator, although the property is named ConditionType.
        /// </summary>
        [DataMember(Name = "operator")]
        [XmlElement("operator")]
        public ConditionType ConditionType { get; set; }
        [DataMember(Name = "operatorComparer")]
        [XmlElement("operatorComparer")]
        public string ConditionComparer { get; set; }
    }
}
