using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template response
    /// </summary>   
    [DataContract(Name = "signature_template_response")]
    [XmlRoot("signature_template_response", Namespace = "")]
    public class SignatureTemplateResponse: Response<SignatureTemplateResult>
    {
                                                                                                           
    }
}
