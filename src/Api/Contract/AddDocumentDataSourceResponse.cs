/*
 * Defines the reply to attaching a data source to a document, wrapped in the generic Response
 * envelope. The result reports the job, document and data source ids as decimals, read from the
 * snake_case elements job_id, document_id and datasource_id.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "docds_response")]
    [XmlRoot("docds_response", Namespace = "")]
    public class AddDocumentDataSourceResponse : Response<AddDocumentDataSourceResult>
    {
    }

    [DataContract]
    public class AddDocumentDataSourceResult : Result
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
