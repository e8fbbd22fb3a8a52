using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template recipients response
    /// </summary>    
    [DataContract(Name = "signature_template_recipients_response")]
    [XmlRoot("signature_template_recipients_response", Namespace = "")]
    public class SignatureTemplateRecipientsResponse : Response<SignatureTemplateRecipientsResult>
    {

    }
}
