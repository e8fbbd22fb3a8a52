/*
 * Result of deleting a list of collectors, with numeric ids in deletedItems and error strings in
 * errors.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteQuestionnaireCollectorListResult : Result
    {
        /// <summary>
        /// In XML, each id sits in an item element and each error sits in an error element.
        /// </summary>
        [XmlArrayItem("item")]
        [DataMember(Name = "deletedItems")]
        [XmlArray("deletedItems")]
        public decimal[] DeletedItems { get; set; }
        [XmlArrayItem("error")]
        [XmlArray("errors")]
        [DataMember(Name = "errors")]
        public string[] Errors { get; set; }
    }
}
