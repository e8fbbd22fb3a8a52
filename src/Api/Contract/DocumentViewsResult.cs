/*
 * Result holding an array of DocumentViewInfo entries, with each entry written in XML as its own
 * views element.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DocumentViewsResult : Result
    {
        [DataMember(Name = "views")]
        [XmlElement("views")]
        public DocumentViewInfo[] Views { get; set; }
    }
}
