/*
 * Result of deleting a list of data sources, holding numeric ids in deletedItems and message
 * strings in errors.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteDatasourceListResult : Result
    {
        /// <summary>
        /// XML nests each id in an item element inside a single deletedItems wrapper.
        /// </summary>
        [DataMember(Name = "deletedItems")]
        [XmlArrayItem("item")]
        [XmlArray("deletedItems")]
        public decimal[] DeletedItems { get; set; }
        [DataMember(Name = "errors")]
        [XmlArrayItem("error")]
        [XmlArray("errors")]
        public string[] Errors { get; set; }
    }
}
