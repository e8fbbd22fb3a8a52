using System.Runtime.Serialization;

namespace Groupdocs.Payments
{
    /// <summary>
    /// Metrics of a subscription plan
    /// </summary>
    [DataContract(Name = "metrics")]
    public class ProductMetrics
    {
    }
}
