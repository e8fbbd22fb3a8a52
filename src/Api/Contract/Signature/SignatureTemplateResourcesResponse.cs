using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template resources response
    /// </summary>
    [DataContract(Name = "signature_template_resources_response")]
    [XmlRoot("signature_template_resources_response", Namespace = "")]
    public class SignatureTemplateResourcesResponse : Response<SignatureTemplateResourcesResult>
    {
    }    
}
