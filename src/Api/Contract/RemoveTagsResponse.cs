/*
 * Response envelope for tag removal, rooted at deltags_response and carrying a RemoveTagsResult.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("deltags_response", Namespace = "")]
    [DataContract(Name = "deltags_response")]
    public class RemoveTagsResponse : Response<RemoveTagsResult>
    {
    }
}
