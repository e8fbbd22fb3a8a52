using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract.Data
{
    /// <summary>
    /// Signature marker position.
    /// </summary>
    [DataContract(Name = "marker")]
    public class MarkerPosition
    {
        /// <summary>
        /// Gets or sets signature position.
        /// </summary>
        [XmlElement("position")]
        [DataMember(Name = "position")]
        public Point Position { get; set; }
        /// <summary>
        /// Gets or sets page number.
        /// </summary>
        [DataMember(Name = "page")]
        [XmlElement("page")]
        public int? PageNumber { get; set; }
    }
}
