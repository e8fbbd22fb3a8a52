/*
 * Returns a template's fields, words and page sizes together, extending Result with three arrays
 * that are each wrapped in a named XML container.
 */
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Result of the template fields request
    /// </summary>
    [DataContract(Name = "result")]
    public class TemplateEditorFieldsResult : Result
    {
        [XmlArray("fields")]
        [XmlArrayItem("field")]
        [DataMember(Name = "fields")]
        public TemplateEditorField[] Fields { get; set; }

        [XmlArray("words")]
        [XmlArrayItem("word")]
        [DataMember(Name = "words")]
        public DocumentWord[] Words { get; set; }

        /// <summary>
        /// Page sizes are SizeF values, so width and height are floats.
        /// </summary>
        [XmlArray("pageSizes")]
        [XmlArrayItem("pageSize")]
        [DataMember(Name = "pageSizes")]
        public SizeF[] Pages { get; set; }
    }
}
