/*
 * An empty data contract that is serialized under the name user.
 */
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "user")]
    public class UserReportInfo
    {
    }
}
