using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// <para>Represents the response of the UpdateUser API method.</para>
    /// </summary>
    [DataContract(Name = "updateuser_response")]
    [XmlRoot("updateuser_response", Namespace = "")]
    public class UpdateUserResponse : Response<UpdateUserResult>
    {
    }
}
