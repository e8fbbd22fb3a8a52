using System.Runtime.Serialization;
using System.Xml.Serialization;                      

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template field response
    /// </summary>
    [DataContract(Name = "signature_template_field_response")]
    [XmlRoot("signature_template_field_response", Namespace = "")]
    public class SignatureTemplateFieldResponse:Response<SignatureTemplateFieldResult>
    {
    }
}
