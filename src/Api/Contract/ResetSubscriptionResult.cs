/*
 * Empty Result subclass, so the reply holds only the envelope's fields.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class ResetSubscriptionResult : Result
    {
    }
}
