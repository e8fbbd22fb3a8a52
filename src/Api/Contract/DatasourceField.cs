/*
 * Describes one data source field: its values, content type, kind, nested fields, region name and
 * optional Dimension. It can also produce a copy that has no nested fields.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DatasourceField : System.ICloneable
    {
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("values")]
        [DataMember(Name = "values")]
        public string[] Values { get; set; }
        [XmlElement("contentType")]
        [DataMember(Name = "contentType")]
        public string ContentType { get; set; }
        [DataMember(Name = "type")]
        [XmlElement("type")]
        public DatasourceFieldType Type { get; set; }
        [XmlElement("nested_fields")]
        [DataMember(Name = "nested_fields")]
        public DatasourceField[] NestedFields { get; set; }
        [XmlElement("regionName")]
        [DataMember(Name = "regionName")]
        public string RegionName { get; set; }
        [DataMember(Name = "dimension")]
        [XmlElement("dimension")]
        public Dimension? Dimension { get; set; }
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares the same Values array and
        /// strings with the original; Dimension, a struct, is copied by value.
        /// </summary>
        public object Clone()
        {
            DatasourceField clonedField = (DatasourceField)this.MemberwiseClone();
            // Clearing NestedFields leaves the copy with no child fields, and callers that need
            // children must assign them again.
            clonedField.NestedFields = null;
            return clonedField;
        }
    }
}
