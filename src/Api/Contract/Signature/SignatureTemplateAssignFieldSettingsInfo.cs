/*
 * Holds a current recipient id and a new recipient id, both strings. IsRequired = false is written
 * out but matches the DataMember default, so either id can be absent and read back as null.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_template_assign_field_settings_info")]
    public class SignatureTemplateAssignFieldSettingsInfo
    {
        [XmlElement("currentRecipientId")]
        [DataMember(IsRequired = false, Name = "currentRecipientId")]        
        public string CurrentRecipientId { get; set; }

        [DataMember(IsRequired = false, Name = "newRecipientId")]
        [XmlElement("newRecipientId")]
        public string NewRecipientId { get; set; }
    }
}
