/*
 * Defines the reply to adding a data source to a job: a Response envelope whose result holds the
 * new data source id from the datasource_id element.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "jobds_response")]
    [XmlRoot("jobds_response", Namespace = "")]
    public class AddJobDataSourceResponse : Response<AddJobDataSourceResult>
    {
    }

    [DataContract]
    public class AddJobDataSourceResult : Result
    {
        [DataMember(Name = "datasource_id")]
        [XmlElement("datasource_id")]
        public decimal DataSourceId { get; set; }
    }
}
