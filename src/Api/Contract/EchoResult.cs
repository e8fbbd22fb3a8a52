/*
 * An empty Result subtype, marked as a data contract, that adds no members.
 */
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class EchoResult : Result
    {
    }
}
