/*
 * Status response whose payload is the base Result type, so it adds no result members of its own.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [XmlRoot("signature_status_response", Namespace = "")]
    [DataContract(Name = "signature_status_response")]
    public class SignatureStatusResponse : Response<Result>
    {
        
    }
}
