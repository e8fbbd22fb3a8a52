/*
 * Result holding the created user's UserInfo, written as a single user element; it implements
 * IResult rather than deriving from Result.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class CreateUserResult : IResult
    {
        [XmlElement("user")]
        [DataMember(Name = "user")]
        public UserInfo User { get; set; }
    }
}
