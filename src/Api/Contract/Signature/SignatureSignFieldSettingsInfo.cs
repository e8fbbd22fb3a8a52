/*
 * Defines one field to place during signing: a numeric type, a data string, a minimum graphic
 * width and height, and the list of locations where the field appears.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Api.Contract.Signature;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "public_signature_sign_document_field_settings")]
    public class SignatureSignFieldSettingsInfo
    {
        [XmlElement("fieldType")]
        [DataMember(Name = "fieldType")]
        public int FieldType { get; set; }

        [DataMember(Name = "data")]
        [XmlElement("data")]
        public string Data { get; set; }

        [XmlElement("minGraphSizeW")]
        [DataMember(Name = "minGraphSizeW")]
        public int MinGraphSizeW { get; set; }

        [XmlElement("minGraphSizeH")]
        [DataMember(Name = "minGraphSizeH")]
        public int MinGraphSizeH { get; set; }


        /// <summary>
        /// SignatureTemplateFieldInfo.Locations uses XmlArray to wrap its items in a locations
        /// element with location children; this list instead is written as repeated locations
        /// elements.
        /// </summary>
        [XmlElement("locations")]
        [DataMember(Name = "locations")]
        public List<SignatureSignFieldLocationSettingsInfo> Locations { get; set; }
    }
}
