/*
 * Records one view of a document, together with a short url and the time of the view, which
 * serializers see as milliseconds from DateTimeConstants.Epoch.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DocumentViewInfo
    {
        [XmlElement("document")]
        [DataMember(Name = "document")]
        public DocumentInfo Document { get; set; }
        [XmlElement("short_url")]
        [DataMember(Name = "short_url")]
        public string ShortUrl { get; set; }
        /// <summary>
        /// Not a DataMember, so data-contract output carries the time only through ViewedOnJS,
        /// where the long cast drops any sub-millisecond part.
        /// </summary>
        public DateTime ViewedOn { get; set; }
        [XmlElement("viewed_on")]
        [DataMember(Name = "viewed_on")]
        public long ViewedOnJS
        {
            get
            {
                return (long)(this.ViewedOn - DateTimeConstants.Epoch).TotalMilliseconds;
            }
            set
            {
                this.ViewedOn = DateTimeConstants.Epoch.AddMilliseconds(value);
            }
        }
    }
}
