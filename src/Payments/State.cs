using System.Runtime.Serialization;

namespace Groupdocs.Payments
{
    /// <summary>
    /// A state of a billing address, as listed by GetStatesResult
    /// </summary>
    [DataContract(Name = "state")]
    public class State
    {
    }
}
