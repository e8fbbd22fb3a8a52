using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// A folder in a ListEntitiesResult
    /// </summary>
    [DataContract(Name = "folder")]
    public class FileSystemFolder
    {
    }

    /// <summary>
    /// A file in a ListEntitiesResult
    /// </summary>
    [DataContract(Name = "file")]
    public class FileSystemDocument
    {
    }
}
