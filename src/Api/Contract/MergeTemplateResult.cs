/*
 * Result of a template merge, giving the job, document and data source identifiers as decimal
 * values under snake_case element names.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class MergeTemplateResult : Result
    {
        [DataMember(Name = "job_id")]
        [XmlElement("job_id")]
        public decimal JobId { get; set; }

        [DataMember(Name = "document_id")]
        [XmlElement("document_id")]
        public decimal DocumentId { get; set; }

        [DataMember(Name = "datasource_id")]
        [XmlElement("datasource_id")]
        public decimal DataSourceId { get; set; }
    }
}
