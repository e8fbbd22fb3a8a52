/*
 * Empty Result subclass, so a rename reply holds only the envelope's fields.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class RenameResult : Result
    {
    }
}
