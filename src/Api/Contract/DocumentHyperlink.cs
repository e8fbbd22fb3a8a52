/*
 * Describes one link on a document page: the page it sits on, an optional target page, a url and
 * the link's rectangle, each held in a private field behind a plain property.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    public class DocumentHyperlink
    {
        private int pageNumber;
        private int? targetPage;
        private string url;
        private Rectangle bounds;
        /// <summary>
        /// The page holding the link, written as page; it stays 0 when never set.
        /// </summary>
        [XmlElement("page")]
        [DataMember(Name = "page")]
        public int PageNumber
        {
            get
            {
                return this.pageNumber;
            }
            set
            {
                this.pageNumber = value;
            }
        }
        /// <summary>
        /// Nullable, unlike PageNumber, so a link can carry no target page while still having a
        /// url.
        /// </summary>
        [DataMember(Name = "toPage")]
        [XmlElement("toPage")]
        public int? TargetPage
        {
            get
            {
                return this.targetPage;
            }
            set
            {
                this.targetPage = value;
            }
        }
        [DataMember(Name = "url")]
        [XmlElement("url")]
        public string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }
        /// <summary>
        /// The link's area on the page, written under the element name rect.
        /// </summary>
        [DataMember(Name = "rect")]
        [XmlElement("rect")]
        public Rectangle Bounds
        {
            get
            {
                return this.bounds;
            }
            set
            {
                this.bounds = value;
            }
        }
    }
}
