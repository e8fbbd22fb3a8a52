/*
 * Response envelope for a password reset, rooted at resetpswd_response with a ResetPasswordResult
 * inside.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("resetpswd_response", Namespace = "")]
    [DataContract(Name = "resetpswd_response")]
    public class ResetPasswordResponse : Response<ResetPasswordResult>
    {
    }
}
