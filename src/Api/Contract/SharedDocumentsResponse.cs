namespace Groupdocs.Api.Contract
{
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Information about shared documents
    /// </summary>
    [DataContract(Name = "shared_documents_response")]
    [XmlRoot("shared_documents_response", Namespace = "")]
    public class SharedDocumentsResponse : Response<SharedDocumentsResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SharedDocumentsResponse class
        /// </summary>
        public SharedDocumentsResponse()
        {
        }
    }
    
    /// <summary>
    /// Contains the result of searching for shared documents
    /// </summary>
    [DataContract]
    public class SharedDocumentsResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SharedDocumentsResult class
        /// </summary>
        public SharedDocumentsResult()
        {
        }

        /// <summary>
        /// The total count of items found
        /// </summary>
        [XmlElement("count")]
        [DataMember(Name = "count")]
        public int Count { get; set; }

        /// <summary>
        /// Documents returned as result
        /// </summary>
        [DataMember(Name = "documents")]
        [XmlArray("documents")]
        [XmlArrayItem("document")]
        public SharedDocumentInfo[] Documents { get; set; }
    }
}
