/*
 * Result that exposes all SharedDocumentInfo members unchanged as the docaccess_response payload.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DocumentAccessInfoResult : SharedDocumentInfo, IResult
    {
    }
}
