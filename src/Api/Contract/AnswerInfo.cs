/*
 * Describes one answer option with display text, a stored value string and an integer ordinal,
 * serialized under the data contract name answer.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "answer")]
    public class AnswerInfo
    {
        [DataMember(Name = "text")]
        [XmlElement("text")]
        public string Text { get; set; }

        [DataMember(Name = "value")]
        [XmlElement("value")]
        public string Value { get; set; }

        [DataMember(Name = "ordinal")]
        [XmlElement("ordinal")]
        public int Ordinal { get; set; }
    }
}
