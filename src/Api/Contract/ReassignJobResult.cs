/*
 * Empty Result subclass, so a reassignment reply carries only the Response envelope's fields.
 */
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class ReassignJobResult : Result
    {
    }
}
