/*
 * Stored signature as returned by the signature endpoints: identity and name parts, text initials,
 * and signature and initials images, each given as a nullable file id and as a URL string.
 * SignatureSignatureResult carries one of these and SignatureSignaturesResult carries an array. No
 * member is IsRequired.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_signature")]
    public class SignatureSignatureInfo
    {
        [XmlElement("id")]
        [DataMember(Name = "id")]
        public string Id { get; set; }
        [DataMember(Name = "userGuid")]
        [XmlElement("userGuid")]
        public string UserGuid { get; set; }
        /// <summary>
        /// Nullable decimal, so a signature with no recipient serializes this member as null
        /// instead of 0.
        /// </summary>
        [XmlElement("recipientId")]
        [DataMember(Name = "recipientId")]
        public decimal? RecipientId { get; set; }
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("companyName")]
        [DataMember(Name = "companyName")]
        public string CompanyName { get; set; }
        [XmlElement("position")]
        [DataMember(Name = "position")]
        public string Position { get; set; }
        [XmlElement("firstName")]
        [DataMember(Name = "firstName")]
        public string FirstName { get; set; }
        [DataMember(Name = "lastName")]
        [XmlElement("lastName")]
        public string LastName { get; set; }
        /// <summary>
        /// FullName is its own member; nothing here builds it from FirstName and LastName.
        /// </summary>
        [DataMember(Name = "fullName")]
        [XmlElement("fullName")]
        public string FullName { get; set; }
        [XmlElement("textInitials")]
        [DataMember(Name = "textInitials")]
        public string TextInitials { get; set; }
        /// <summary>
        /// Null when no file id is set; the URL member below is separate and is not derived from
        /// this id.
        /// </summary>
        [XmlElement("signatureImageFileId")]
        [DataMember(Name = "signatureImageFileId")]
        public decimal? SignatureImageFileId { get; set; }
        [XmlElement("initialsImageFileId")]
        [DataMember(Name = "initialsImageFileId")]
        public decimal? InitialsImageFileId { get; set; }
        [DataMember(Name = "signatureImageUrl")]
        [XmlElement("signatureImageUrl")]
        public string SignatureImageUrl { get; set; }
        [DataMember(Name = "initialsImageUrl")]
        [XmlElement("initialsImageUrl")]
        public string InitialsImageUrl { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset value serializes as DateTime.MinValue instead of
        /// being left out.
        /// </summary>
        [DataMember(Name = "createdTimeStamp")]
        [XmlElement("createdTimeStamp")]        
        public DateTime CreatedTimeStamp { get; set; }
    }
}
