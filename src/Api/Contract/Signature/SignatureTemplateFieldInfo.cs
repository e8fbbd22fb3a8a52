/*
 * Describes one field of a signature template: its id, template and recipient ids, name, mandatory
 * flag, order, a regular expression string, an optional signature field id, its placements, and
 * tooltip and guidance text. Locations holds the placements as SignatureTemplateFieldLocationInfo
 * entries. No member is IsRequired, so omitted strings come back null and omitted flags false.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_template_field_info")]
    public class SignatureTemplateFieldInfo
    {
        [XmlElement("id")]
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [XmlElement("templateId")]
        [DataMember(Name = "templateId")]
        public string TemplateId { get; set; }

        [XmlElement("recipientId")]
        [DataMember(Name = "recipientId")]
        public string RecipientId { get; set; }

        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }

        [DataMember(Name = "mandatory")]
        [XmlElement("mandatory")]
        public bool Mandatory { get; set; }

        /// <summary>
        /// Order is a decimal here, not an int as in SignatureTemplateDocumentInfo, so fractional
        /// values fit.
        /// </summary>
        [XmlElement("order")]
        [DataMember(Name = "order")]
        public decimal Order { get; set; }

        /// <summary>
        /// Held only as a string; no value is matched against it in this class.
        /// </summary>
        [DataMember(Name = "regularExpression")]
        [XmlElement("regularExpression")]
        public string RegularExpression { get; set; }

        [XmlElement("signatureFieldId")]
        [DataMember(Name = "signatureFieldId")]
        public decimal? SignatureFieldId { get; set; }

        /// <summary>
        /// Written as a locations wrapper with one location child per entry, whereas
        /// SignatureSignFieldSettingsInfo writes its locations with no wrapper.
        /// </summary>
        [DataMember(Name = "locations")]
        [XmlArrayItem("location")]
        [XmlArray("locations")]
        public SignatureTemplateFieldLocationInfo[] Locations { get; set; }

        [XmlElement("fieldType")]
        [DataMember(Name = "fieldType")]
        public int FieldType { get; set; }

        /// <summary>
        /// AcceptableValues, DefaultValue and Settings are single strings, and any inner format is
        /// left to the code that reads them.
        /// </summary>
        [XmlElement("acceptableValues")]
        [DataMember(Name = "acceptableValues")]
        public string AcceptableValues { get; set; }

        [DataMember(Name = "defaultValue")]
        [XmlElement("defaultValue")]
        public string DefaultValue { get; set; }

        [XmlElement("tooltip")]
        [DataMember(Name = "tooltip")]
        public string Tooltip { get; set; }

        [XmlElement("guidanceText")]
        [DataMember(Name = "guidanceText")]
        public string GuidanceText { get; set; }

        [DataMember(Name = "groupName")]
        [XmlElement("groupName")]
        public string GroupName { get; set; }

        [XmlElement("settings")]
        [DataMember(Name = "settings")]
        public string Settings { get; set; }
    }
}
