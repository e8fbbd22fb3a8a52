/*
 * Defines the reply to adding a data source: the generic Response envelope around a result whose
 * only own field is the new data source id, read from datasource_id.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "adddatasource_response")]
    [XmlRoot("adddatasource_response", Namespace = "")]
    public class AddDatasourceResponse : Response<AddDatasourceResult>
    {
    }

    [DataContract]
    public class AddDatasourceResult : Result
    {
        [DataMember(Name = "datasource_id")]
        [XmlElement("datasource_id")]
        public decimal DatasourceId { get; set; }
    }
}
