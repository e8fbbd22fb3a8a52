using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Result of the update storage provider request
    /// </summary>
    public class UpdateStorageProviderResult : Result
    {
    }
}
