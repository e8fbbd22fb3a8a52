using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template recipient response
    /// </summary>    
    [DataContract(Name = "signature_template_recipient_response")]
    [XmlRoot("signature_template_recipient_response", Namespace = "")]
    public class SignatureTemplateRecipientResponse : Response<SignatureTemplateRecipientResult>
    {
    }
}
