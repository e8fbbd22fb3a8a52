using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template fields response
    /// </summary>
    [DataContract(Name = "signature_template_fields_response")]
    [XmlRoot("signature_template_fields_response", Namespace = "")]
    public class SignatureTemplateFieldsResponse : Response<SignatureTemplateFieldsResult>
    {       
    }
}
