/*
 * Defines the data shapes the signature API reads and writes for forms, form fields, participants,
 * predefined value lists and roles. Each property carries two attributes, a DataMember for the
 * data-contract serializer and an XmlElement, XmlArray or XmlArrayItem for XmlSerializer, so it
 * gets a camelCase name under either serializer. Each empty *Response class only closes the
 * generic Response<T> over its matching *Result class and names the XML root element. The Result
 * classes hold the payload, which is built from the Info classes. The form and predefined-list
 * Settings classes carry a subset of their Info counterparts' fields. Nothing here validates
 * values, shares state or needs calls in any order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Swagger.Attributes;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Places one form field by page number and X/Y coordinates, with optional size, validation
    /// pattern, font styling, default value and tooltip. Page, LocationX and LocationY are the only
    /// members with IsRequired = true, so the data-contract serializer throws on deserialization
    /// when any of the three is absent. Other members fall back to null, 0 or false, except
    /// Mandatory.
    /// </summary>
    [DataContract(Name = "signature_form_field_settings")]
    public class SignatureFormFieldSettingsInfo
    {
        /// <summary>
        /// No DataMember here sets Order, so the data-contract serializer writes members
        /// alphabetically by their Name, while XmlSerializer follows declaration order. The order
        /// in which the two attributes are stacked on a property changes neither.
        /// </summary>
        [XmlElement("name")]
        [DataMember(IsRequired = false, Name = "name")]
        public string Name { get; set; }
        
        /// <summary>
        /// Defaults to true. XmlSerializer runs the parameterless constructor, so XML without a
        /// mandatory element keeps true. The data-contract serializer builds objects without
        /// running field initializers, so on that path an absent mandatory member leaves false.
        /// </summary>
        private bool _mandatory = true;
        [XmlElement("mandatory")]
        [DataMember(IsRequired = false, Name = "mandatory")]
        public bool Mandatory { get { return _mandatory; } set { _mandatory = value; } }
        
        /// <summary>
        /// A plain payload value that is 0 when omitted. It is unrelated to the serializers' member
        /// ordering.
        /// </summary>
        [DataMember(IsRequired = false, Name = "order")]
        [XmlElement("order")]
        public int Order { get; set; }
        
        /// <summary>
        /// No range check. A value of 0 or a negative value is stored as given.
        /// </summary>
        [XmlElement("page")]
        [DataMember(IsRequired = true, Name = "page")]
        [SwaggerApiProperty(Required = true)]
        public int Page { get; set; }
        
        /// <summary>
        /// IsRequired and SwaggerApiProperty are ignored by XmlSerializer, so XML read that way
        /// without locationX yields 0 rather than an error.
        /// </summary>
        [DataMember(IsRequired = true, Name = "locationX")]
        [XmlElement("locationX")]
        [SwaggerApiProperty(Required = true)]
        public decimal LocationX { get; set; }
        
        [XmlElement("locationY")]
        [DataMember(IsRequired = true, Name = "locationY")]
        [SwaggerApiProperty(Required = true)]
        public decimal LocationY { get; set; }
        
        /// <summary>
        /// Width and height are 0 when omitted, so an explicit zero size cannot be told apart from
        /// a missing one.
        /// </summary>
        [XmlElement("locationWidth")]
        [DataMember(IsRequired = false, Name = "locationWidth")]
        public decimal LocationWidth { get; set; }
        
        [XmlElement("locationHeight")]
        [DataMember(IsRequired = false, Name = "locationHeight")]
        public decimal LocationHeight { get; set; }
        
        /// <summary>
        /// Kept as text. Nothing in this class compiles or checks the pattern.
        /// </summary>
        [DataMember(IsRequired = false, Name = "regularExpression")]
        [XmlElement("regularExpression")]
        public string RegularExpression { get; set; }
        
        [XmlElement("fontName")]
        [DataMember(IsRequired = false, Name = "fontName")]
        public string FontName { get; set; }

        /// <summary>
        /// A free-form string. No colour format is enforced here.
        /// </summary>
        [DataMember(IsRequired = false, Name = "fontColor")]
        [XmlElement("fontColor")]
        public string FontColor { get; set; }
        
        [DataMember(IsRequired = false, Name = "fontSize")]
        [XmlElement("fontSize")]
        public decimal FontSize { get; set; }

        [XmlElement("fontBold")]
        [DataMember(IsRequired = false, Name = "fontBold")]
        public bool FontBold { get; set; }
        
        [DataMember(IsRequired = false, Name = "fontItalic")]
        [XmlElement("fontItalic")]
        public bool FontItalic { get; set; }
        
        [DataMember(IsRequired = false, Name = "fontUnderline")]
        [XmlElement("fontUnderline")]
        public bool FontUnderline { get; set; }

        /// <summary>
        /// Like every plain bool member here, this is false when omitted, so an explicit false and
        /// a missing element look the same after deserialization.
        /// </summary>
        [XmlElement("forceNewField")]
        [DataMember(IsRequired = false, Name = "forceNewField")]
        public bool ForceNewField { get; set; }

        /// <summary>
        /// From here on the DataMember attributes omit IsRequired, which defaults to false, so
        /// these members are optional just like the ones above.
        /// </summary>
        [DataMember(Name = "acceptableValues")]
        [XmlElement("acceptableValues")]
        public string AcceptableValues { get; set; }
        
        [XmlElement("defaultValue")]
        [DataMember(Name = "defaultValue")]
        public string DefaultValue { get; set; }
        
        [DataMember(Name = "tooltip")]
        [XmlElement("tooltip")]
        public string Tooltip { get; set; }
        
        /// <summary>
        /// A byte, so only 0 to 255 can be held. A larger number in the payload cannot be read into
        /// this property.
        /// </summary>
        [DataMember(Name = "align")]
        [XmlElement("align")]
        public byte Align { get; set; }
        
        [DataMember(Name = "guidanceText")]
        [XmlElement("guidanceText")]
        public string GuidanceText { get; set; }
        
        [XmlElement("groupName")]
        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }
        
        /// <summary>
        /// The meaning of each integer code is not defined in this class.
        /// </summary>
        [DataMember(Name = "fieldType")]
        [XmlElement("fieldType")]
        public int FieldType { get; set; }
        
        /// <summary>
        /// An opaque string passed through without parsing.
        /// </summary>
        [DataMember(Name = "settings")]
        [XmlElement("settings")]
        public string Settings { get; set; }
        
        /// <summary>
        /// PageWidth and PageHeight are whole numbers, unlike the decimal location and size
        /// members.
        /// </summary>
        [XmlElement("pageWidth")]
        [DataMember(Name = "pageWidth")]
        public int PageWidth { get; set; }
        
        [XmlElement("pageHeight")]
        [DataMember(Name = "pageHeight")]
        public int PageHeight { get; set; }
    }

    /// <summary>
    /// Adds no members. It fixes Response&lt;T&gt; to SignatureFormFieldsResult and, through
    /// XmlRoot with an empty Namespace, makes XmlSerializer write the root as
    /// signature_form_fields_response in no namespace. The other empty *Response classes below
    /// follow the same pattern.
    /// </summary>
    [DataContract(Name = "signature_form_fields_response")]
    [XmlRoot("signature_form_fields_response", Namespace = "")]
    public class SignatureFormFieldsResponse : Response<SignatureFormFieldsResult>
    {
        
    }

    /// <summary>
    /// DataContract without a Name, so the contract name is the class name and its namespace comes
    /// from the CLR namespace. The same holds for the other unnamed Result classes.
    /// </summary>
    [DataContract]
    public class SignatureFormFieldsResult : Result
    {
        [XmlElement("formId")]
        [DataMember(Name = "formId")]
        public string FormId { get; set; }
        
        /// <summary>
        /// XmlSerializer writes a fields wrapper element holding one field element per entry, and
        /// leaves the wrapper out when the array is null.
        /// </summary>
        [XmlArray("fields")]
        [XmlArrayItem("field")]
        [DataMember(Name = "fields")]
        public SignatureFormFieldInfo[] Fields { get; set; }
    }

    /// <summary>
    /// A form as a whole, carried singly by SignatureFormResult and in arrays by
    /// SignatureFormsResult.
    /// </summary>
    [DataContract(Name = "signature_form")]
    public class SignatureFormInfo
    {
        [XmlElement("id")]
        [DataMember(Name = "id")]
        public string Id { get; set; }
        
        [XmlElement("name")]
        [DataMember(Name = "name")]
        public string Name { get; set; }
        
        [XmlElement("ownerGuid")]
        [DataMember(Name = "ownerGuid")]
        public string OwnerGuid { get; set; }
        
        [DataMember(Name = "templateGuid")]
        [XmlElement("templateGuid")]
        public string TemplateGuid { get; set; }
        
        /// <summary>
        /// Timestamps travel as strings. No date parsing or format check happens in this class.
        /// </summary>
        [DataMember(Name = "createdTimeStamp")]
        [XmlElement("createdTimeStamp")]
        public string CreatedTimeStamp { get; set; }
        
        /// <summary>
        /// The meaning of each status code is not defined in this class.
        /// </summary>
        [XmlElement("status")]
        [DataMember(Name = "status")]
        public short Status { get; set; }
        
        [DataMember(Name = "statusDateTime")]
        [XmlElement("statusDateTime")]
        public string StatusDateTime { get; set; }
        
        /// <summary>
        /// The counts are decimal, so a fractional value in the payload is accepted as is.
        /// </summary>
        [XmlElement("documentsCount")]
        [DataMember(Name = "documentsCount")]
        public decimal DocumentsCount { get; set; }
        
        [DataMember(Name = "documentsPages")]
        [XmlElement("documentsPages")]
        public decimal DocumentsPages { get; set; }
        
        [XmlElement("participantsCount")]
        [DataMember(Name = "participantsCount")]
        public decimal ParticipantsCount { get; set; }
        
        /// <summary>
        /// XmlElement on an array makes XmlSerializer write one fieldsInFinalFileName element per
        /// entry directly under the form, with no wrapper. In SignatureFormSettingsInfo the same
        /// name is a single string, so the two shapes differ for this member.
        /// </summary>
        [DataMember(Name = "fieldsInFinalFileName")]
        [XmlElement("fieldsInFinalFileName")]
        public string[] FieldsInFinalFileName { get; set; }
        
        [XmlElement("canParticipantDownloadForm")]
        [DataMember(Name = "canParticipantDownloadForm")]
        public bool CanParticipantDownloadForm { get; set; }
        
        [DataMember(Name = "waterMarkText")]
        [XmlElement("waterMarkText")]
        public string WaterMarkText { get; set; }
        
        [XmlElement("waterMarkImage")]
        [DataMember(Name = "waterMarkImage")]
        public string WaterMarkImage { get; set; }
        
        [DataMember(Name = "fieldsCount")]
        [XmlElement("fieldsCount")]
        public decimal FieldsCount { get; set; }
        
        [XmlElement("notifyOwnerOnSign")]
        [DataMember(Name = "notifyOwnerOnSign")]
        public bool NotifyOwnerOnSign { get; set; }
        
        [DataMember(Name = "attachSignedDocument")]
        [XmlElement("attachSignedDocument")]
        public bool AttachSignedDocument { get; set; }
        
        /// <summary>
        /// A string, unlike the bool NotifyOwnerOnSign.
        /// </summary>
        [XmlElement("notifyOtherOnSign")]
        [DataMember(Name = "notifyOtherOnSign")]
        public string NotifyOtherOnSign { get; set; }
        
        [DataMember(Name = "canParticipantPrintForm")]
        [XmlElement("canParticipantPrintForm")]
        public bool CanParticipantPrintForm { get; set; }
        
        [DataMember(Name = "requireUserAuthForSign")]
        [XmlElement("requireUserAuthForSign")]
        public bool RequireUserAuthForSign { get; set; }
        
        [DataMember(Name = "requestUserAuthByPhoto")]
        [XmlElement("requestUserAuthByPhoto")]
        public bool RequestUserAuthByPhoto { get; set; }

        /// <summary>
        /// Non-nullable here. The matching member in SignatureFormSettingsInfo is bool?, and so are
        /// the upload and identity-validation flags.
        /// </summary>
        [DataMember(Name = "enableTypedSignature")]
        [XmlElement("enableTypedSignature")]
        public bool EnableTypedSignature { get; set; }

        [DataMember(Name = "enableUploadedSignature")]
        [XmlElement("enableUploadedSignature")]
        public bool EnableUploadedSignature { get; set; }
        
        [XmlElement("requireUserIdentityValidation")]
        [DataMember(Name = "requireUserIdentityValidation")]
        public bool RequireUserIdentityValidation { get; set; }

        [XmlElement("canBeCommented")]
        [DataMember(Name = "canBeCommented")]
        public bool CanBeCommented { get; set; }

        [DataMember(Name = "showParticipantCommentInSignedDocument")]
        [XmlElement("showParticipantCommentInSignedDocument")]
        public bool ShowParticipantCommentInSignedDocument { get; set; }

        [DataMember(Name = "tags")]
        [XmlElement("tags")]
        public string Tags { get; set; }
        
        /// <summary>
        /// Has no counterpart in SignatureFormSettingsInfo.
        /// </summary>
        [XmlElement("parseFields")]
        [DataMember(Name = "parseFields")]
        public bool ParseFields { get; set; }
    }

    /// <summary>
    /// One participant of a form: their status, when they filled it, email, name, comment and the
    /// documents they signed.
    /// </summary>
    [DataContract(Name = "signature_form_participant_info")]
    public class SignatureFormParticipantInfo
    {
        [XmlElement("id")]
        [DataMember(Name = "id")]
        public string Id { get; set; }
        
        /// <summary>
        /// XmlElement on an array makes XmlSerializer emit repeated signedDocuments elements
        /// directly under the participant, with no wrapper.
        /// </summary>
        [XmlElement("signedDocuments")]
        [DataMember(Name = "signedDocuments")]
        public SignatureFormParticipantSignedDocumentInfo[] SignedDocuments { get; set; }
        
        [XmlElement("fillDateTime")]
        [DataMember(Name = "fillDateTime")]
        public string FillDateTime { get; set; }
        
        [DataMember(Name = "status")]
        [XmlElement("status")]
        public short Status { get; set; }
        
        [XmlElement("email")]
        [DataMember(Name = "email")]
        public string Email { get; set; }
        
        [XmlElement("comment")]
        [DataMember(Name = "comment")]
        public string Comment { get; set; }
        
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }
    }

    [XmlRoot("signature_form_participant_response", Namespace = "")]
    [DataContract(Name = "signature_form_participant_response")]
    public class SignatureFormParticipantResponse : Response<SignatureFormParticipantResult>
    {
        
    }

    [DataContract]
    public class SignatureFormParticipantResult : Result
    {
        [DataMember(Name = "formId")]
        [XmlElement("formId")]
        public string FormId { get; set; }
        
        /// <summary>
        /// A single participant, unlike the array in SignatureFormParticipantsResult.
        /// </summary>
        [XmlElement("participant")]
        [DataMember(Name = "participant")]
        public SignatureFormParticipantInfo Participant { get; set; }
    }

    /// <summary>
    /// Pairs a document's display name with its GUID string. Neither value is checked here.
    /// </summary>
    [DataContract(Name = "signature_form_participant_signed_document_info")]
    public class SignatureFormParticipantSignedDocumentInfo
    {
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }
        
        [XmlElement("documentGuid")]
        [DataMember(Name = "documentGuid")]
        public string DocumentGuid { get; set; }
    }

    [DataContract(Name = "signature_form_participants_response")]
    [XmlRoot("signature_form_participants_response", Namespace = "")]
    public class SignatureFormParticipantsResponse : Response<SignatureFormParticipantsResult>
    {
        
    }

    [DataContract]
    public class SignatureFormParticipantsResult : Result
    {
        [DataMember(Name = "formId")]
        [XmlElement("formId")]
        public string FormId { get; set; }
        
        /// <summary>
        /// The wrapper and item names are both participants, so XmlSerializer nests participants
        /// elements inside a participants element.
        /// </summary>
        [XmlArray("participants")]
        [XmlArrayItem("participants")]
        [DataMember(Name = "participants")]
        public SignatureFormParticipantInfo[] Participants { get; set; }
    }

    [DataContract(Name = "signature_form_resources_response")]
    [XmlRoot("signature_form_resources_response", Namespace = "")]
    public class SignatureFormResourcesResponse : Response<SignatureFormResourcesResult>
    {
        
    }

    /// <summary>
    /// Groups documents, dates and tags. Dates items are written as date elements, while tags items
    /// share the wrapper name tags.
    /// </summary>
    [DataContract]
    public class SignatureFormResourcesResult : Result
    {
        [DataMember(Name = "documents")]
        [XmlArray("documents")]
        [XmlArrayItem("document")]
        public SignatureFormDocumentInfo[] Documents { get; set; }
        
        [XmlArrayItem("date")]
        [DataMember(Name = "dates")]
        [XmlArray("dates")]
        public string[] Dates { get; set; }
        
        [XmlArray("tags")]
        [XmlArrayItem("tags")]
        [DataMember(Name = "tags")]
        public string[] Tags { get; set; }
    }

    [DataContract(Name = "signature_form_response")]
    [XmlRoot("signature_form_response", Namespace = "")]
    public class SignatureFormResponse : Response<SignatureFormResult>
    {
        
    }

    [DataContract]
    public class SignatureFormResult : Result
    {
        [XmlElement("form")]
        [DataMember(Name = "form")]
        public SignatureFormInfo Form { get; set; }
    }

    /// <summary>
    /// A subset of SignatureFormInfo without identifiers, status, timestamps and counts. None of
    /// its members is IsRequired, so any of them may be omitted.
    /// </summary>
    [DataContract(Name = "signature_form_settings")]
    public class SignatureFormSettingsInfo
    {
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }
        
        /// <summary>
        /// A single string here, where SignatureFormInfo holds an array under the same name.
        /// </summary>
        [DataMember(Name = "fieldsInFinalFileName")]
        [XmlElement("fieldsInFinalFileName")]
        public string FieldsInFinalFileName { get; set; }
        
        [XmlElement("canParticipantDownloadForm")]
        [DataMember(Name = "canParticipantDownloadForm")]
        public bool CanParticipantDownloadForm { get; set; }
        
        [DataMember(Name = "waterMarkText")]
        [XmlElement("waterMarkText")]
        public string WaterMarkText { get; set; }
        
        [DataMember(Name = "waterMarkImage")]
        [XmlElement("waterMarkImage")]
        public string WaterMarkImage { get; set; }
        
        [XmlElement("notifyOwnerOnSign")]
        [DataMember(Name = "notifyOwnerOnSign")]
        public bool NotifyOwnerOnSign { get; set; }
        
        [XmlElement("attachSignedDocument")]
        [DataMember(Name = "attachSignedDocument")]
        public bool AttachSignedDocument { get; set; }
        
        [DataMember(Name = "notifyOtherOnSign")]
        [XmlElement("notifyOtherOnSign")]
        public string NotifyOtherOnSign { get; set; }
        
        [DataMember(Name = "canParticipantPrintForm")]
        [XmlElement("canParticipantPrintForm")]
        public bool CanParticipantPrintForm { get; set; }
        
        [DataMember(Name = "requireUserAuthForSign")]
        [XmlElement("requireUserAuthForSign")]
        public bool RequireUserAuthForSign { get; set; }
        
        [DataMember(Name = "requestUserAuthByPhoto")]
        [XmlElement("requestUserAuthByPhoto")]
        public bool RequestUserAuthByPhoto { get; set; }

        /// <summary>
        /// These three flags are bool?, so null is left when the member is absent under either
        /// serializer. For these three alone, a missing value can be told apart from an explicit
        /// false.
        /// </summary>
        [DataMember(Name = "enableTypedSignature")]
        [XmlElement("enableTypedSignature")]
        public bool? EnableTypedSignature { get; set; }

        [DataMember(Name = "enableUploadedSignature")]
        [XmlElement("enableUploadedSignature")]
        public bool? EnableUploadedSignature { get; set; }

        [DataMember(Name = "requireUserIdentityValidation")]
        [XmlElement("requireUserIdentityValidation")]
        public bool? RequireUserIdentityValidation { get; set; }

        [XmlElement("canBeCommented")]
        [DataMember(Name = "canBeCommented")]
        public bool CanBeCommented { get; set; }

        [XmlElement("showParticipantCommentInSignedDocument")]
        [DataMember(Name = "showParticipantCommentInSignedDocument")]
        public bool ShowParticipantCommentInSignedDocument { get; set; }

        [XmlElement("tags")]
        [DataMember(Name = "tags")]
        public string Tags { get; set; }
    }
    
    [DataContract(Name = "signature_forms_response")]
    [XmlRoot("signature_forms_response", Namespace = "")]
    public class SignatureFormsResponse : Response<SignatureFormsResult>
    {
        
    }

    [DataContract]
    public class SignatureFormsResult : Result
    {
        /// <summary>
        /// Set independently of Forms. Nothing here keeps it equal to the array length.
        /// </summary>
        [XmlElement("count")]
        [DataMember(Name = "count")]
        public int Count { get; set; }
        
        /// <summary>
        /// The wrapper and item names are both forms, so XmlSerializer writes forms elements inside
        /// a forms element.
        /// </summary>
        [XmlArray("forms")]
        [DataMember(Name = "forms")]
        [XmlArrayItem("forms")]
        public SignatureFormInfo[] Forms { get; set; }
    }

    /// <summary>
    /// A named list of values with a default. Its data-contract name is predefined_list_field, and
    /// Values is a single string whose internal format is not defined here.
    /// </summary>
    [DataContract(Name = "predefined_list_field")]
    public class SignaturePredefinedListInfo
    {
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get; set; }
        
        [XmlElement("name")]
        [DataMember(Name = "name")]
        public string Name { get; set; }
        
        [DataMember(Name = "values")]
        [XmlElement("values")]
        public string Values { get; set; }
        
        [XmlElement("defaultValue")]
        [DataMember(Name = "defaultValue")]
        public string DefaultValue { get; set; }
    }

    [XmlRoot("signature_predefined_list_response", Namespace = "")]
    [DataContract(Name = "signature_predefined_list_response")]
    public class SignaturePredefinedListResponse : Response<SignaturePredefinedListResult>
    {
        
    }

    [DataContract]
    public class SignaturePredefinedListResult : Result
    {
        [DataMember(Name = "list")]
        [XmlElement("list")]
        public SignaturePredefinedListInfo List { get; set; }
    }

    /// <summary>
    /// DataContract without a Name, so the contract name is the class name. Name and Values carry
    /// SwaggerApiProperty(Required = true), but their DataMember IsRequired stays false, so the
    /// data-contract serializer accepts a payload that lacks them.
    /// </summary>
    [DataContract]
    public class SignaturePredefinedListSettingsInfo
    {
        [XmlElement("name")]
        [SwaggerApiProperty(Required = true)]
        [DataMember(Name = "name")]
        public string Name { get; set; }
        
        [DataMember(Name = "values")]
        [XmlElement("values")]
        [SwaggerApiProperty(Required = true)]
        public string Values { get; set; }
        
        [XmlElement("defaultValue")]
        [DataMember(Name = "defaultValue")]
        [SwaggerApiProperty(Required = false)]
        public string DefaultValue { get; set; }
    }

    [XmlRoot("signature_predefined_lists_response", Namespace = "")]
    [DataContract(Name = "signature_predefined_lists_response")]
    public class SignaturePredefinedListsResponse : Response<SignaturePredefinedListsResult>
    {
        
    }

    [DataContract]
    public class SignaturePredefinedListsResult : Result
    {
        /// <summary>
        /// Items take the wrapper's name, lists, under XmlSerializer.
        /// </summary>
        [XmlArray("lists")]
        [DataMember(Name = "lists")]
        [XmlArrayItem("lists")]
        public SignaturePredefinedListInfo[] Lists { get; set; }
    }
    

    /// <summary>
    /// A role with four permission flags, each false when omitted.
    /// </summary>
    [DataContract(Name = "signature_role")]
    public class SignatureRoleInfo
    {
        [XmlElement("id")]
        [DataMember(Name = "id")]
        public string Id { get; set; }
        
        [XmlElement("name")]
        [DataMember(Name = "name")]
        public string Name { get; set; }
        
        [XmlElement("canEdit")]
        [DataMember(Name = "canEdit")]
        public bool CanEdit { get; set; }
        
        [XmlElement("canSign")]
        [DataMember(Name = "canSign")]
        public bool CanSign { get; set; }
        
        [DataMember(Name = "canAnnotate")]
        [XmlElement("canAnnotate")]
        public bool CanAnnotate { get; set; }
        
        [DataMember(Name = "canDelegate")]
        [XmlElement("canDelegate")]
        public bool CanDelegate { get; set; }
    }

    [DataContract(Name = "signature_roles_response")]
    [XmlRoot("signature_roles_response", Namespace = "")]
    public class SignatureRolesResponse : Response<SignatureRolesResult>
    {
        
    }

    [DataContract]
    public class SignatureRolesResult : Result
    {
        /// <summary>
        /// Set independently of Roles, so it need not match the array length.
        /// </summary>
        [XmlElement("count")]
        [DataMember(Name = "count")]
        public int Count { get; set; }
        
        /// <summary>
        /// XmlSerializer writes a roles wrapper with one role element per entry.
        /// </summary>
        [DataMember(Name = "roles")]
        [XmlArray("roles")]
        [XmlArrayItem("role")]
        public SignatureRoleInfo[] Roles { get; set; }
    }
}
