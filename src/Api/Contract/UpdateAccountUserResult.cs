using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Result of the update account user request
    /// </summary>
    [DataContract]
    public class UpdateAccountUserResult : UserIdentity, IResult
    {
    }
}
