/*
 * Response envelope for a revoke call, rooted at revoke_response and carrying a RevokeResult.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("revoke_response", Namespace = "")]
    [DataContract(Name = "revoke_response")]
    public class RevokeResponse : Response<RevokeResult>
    {
    }
}
