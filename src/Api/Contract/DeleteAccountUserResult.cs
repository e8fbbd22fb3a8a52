/*
 * Result that reuses every UserIdentity member and adds none of its own.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteAccountUserResult : UserIdentity, IResult
    {
    }
}
