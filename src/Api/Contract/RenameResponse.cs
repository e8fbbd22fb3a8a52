/*
 * Response envelope for a rename, rooted at rename_response and carrying an empty RenameResult.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("rename_response", Namespace = "")]
    [DataContract(Name = "rename_response")]
    public class RenameResponse : Response<RenameResult>
    {
    }
}
