/*
 * Pairs an array of names and an array of values with MergeOptions. In XML the items are wrapped
 * as names/name and values/value, while the data contract uses the singular keys name and value.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "plain_ds")]
    [XmlRoot("plain_ds", Namespace = "")]
    public class PlainDataSource
    {
        [XmlArray("names")]
        [XmlArrayItem("name")]
        [DataMember(Name = "name")]
        public string[] Names { get; set; }

        [XmlArray("values")]
        [XmlArrayItem("value")]
        [DataMember(Name = "value")]
        public string[] Values { get; set; }

        [XmlElement("options")]
        [DataMember(Name = "options")]
        public MergeOptions Options { get; set; }
    }
}
