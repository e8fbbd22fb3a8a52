using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Templates response
    /// </summary>   
    [DataContract(Name = "signature_templates_response")]
    [XmlRoot("signature_templates_response", Namespace = "")]
    public class SignatureTemplatesResponse : Response<SignatureTemplatesResult>
    {                                                                         
    }
}
