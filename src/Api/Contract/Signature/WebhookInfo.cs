using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Webhook configuration for events
    /// </summary>
    [DataContract(Name = "webhook")]
    public class WebhookInfo
    {
        /// <summary>
        /// Gets or sets callback url
        /// </summary>
        [DataMember(Name = "callbackUrl")]
        [XmlElement("callbackUrl")]
        public string CallbackUrl { get; set; }
    }
}
