/*
 * Result that adds no members to Result and serves as the delete_response payload.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteResult : Result
    {
    }
}
