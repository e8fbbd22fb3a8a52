/*
 * Pairs a word's text with an integer position, serialized under the contract name documentWord
 * with the members value and position.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "documentWord")]
    public class DocumentWord
    {
        [DataMember(Name = "value")]
        [XmlElement("value")]
        public string Value { get; set; }
        [DataMember(Name = "position")]
        [XmlElement("position")]
        public int Position { get; set; }
    }
}
