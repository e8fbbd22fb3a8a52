/*
 * Defines the reply to adding a document to a job, returning the new document id as a decimal read
 * from document_id.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "jobdoc_response")]
    [XmlRoot("jobdoc_response", Namespace = "")]
    public class AddJobDocumentResponse : Response<AddJobDocumentResult>
    {
    }

    [DataContract]
    public class AddJobDocumentResult : Result
    {
        [DataMember(Name = "document_id")]
        [XmlElement("document_id")]
        public decimal DocumentId { get; set; }
    }
}
