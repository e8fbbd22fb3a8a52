namespace Groupdocs.Api.Contract
{
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Serialization;
    
    /// <summary>
    /// The wire name is "addtags_response" even though the class is SetTags. Keep the DataContract
    /// and XmlRoot names equal. The empty namespace leaves the XML root unqualified.
    /// </summary>
    [DataContract(Name = "addtags_response")]
    [XmlRoot("addtags_response", Namespace = "")]
    public class SetTagsResponse : Response<SetTagsResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SetTagsResponse class
        /// </summary>
        public SetTagsResponse()
        {
        }
    }
    
    /// <summary>
    /// Contains the result of a document tagging process
    /// </summary>
    [DataContract]
    public class SetTagsResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SetTagsResult class
        /// </summary>
        public SetTagsResult()
        {
        }

        /// <summary>
        /// Document ID
        /// </summary>
        [DataMember(Name = "document_id")]
        [XmlElement("document_id")]
        public decimal DocumentId { get; set; }
    }
}
