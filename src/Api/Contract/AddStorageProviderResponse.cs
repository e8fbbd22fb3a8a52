/*
 * Defines the reply to adding a storage provider; its result type declares no fields of its own.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "addstorage_response")]
    [XmlRoot("addstorage_response", Namespace = "")]
    public class AddStorageProviderResponse : Response<AddStorageProviderResult>
    {
    }

    public class AddStorageProviderResult : Result
    {
    }
}
