/*
 * Result of deleting a list of executions, holding ids as strings in deletedItems and error
 * strings in errors.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteQuestionnaireExecutionListResult : Result
    {
        /// <summary>
        /// XML wraps the ids in deletedItems, with one items element for each id.
        /// </summary>
        [XmlArrayItem("items")]
        [XmlArray("deletedItems")]
        [DataMember(Name = "deletedItems")]
        public string[] DeletedItems { get; set; }
        [DataMember(Name = "errors")]
        [XmlArrayItem("error")]
        [XmlArray("errors")]
        public string[] Errors { get; set; }
    }
}
