using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Update user response from the REST service
    /// </summary>
    [DataContract(Name = "updaccountuser_response")]
    [XmlRoot("updaccountuser_response", Namespace = "")]
    public class UpdateAccountUserResponse : Response<UpdateAccountUserResult>
    {
    }
}
