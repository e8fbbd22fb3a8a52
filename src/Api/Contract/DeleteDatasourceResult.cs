/*
 * Result carrying a single numeric data source id as the datasource_id element, returned inside
 * DeleteDatasourceResponse.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteDatasourceResult : Result
    {
        [DataMember(Name = "datasource_id")]
        [XmlElement("datasource_id")]
        public decimal DatasourceId { get; set; }
    }
}
