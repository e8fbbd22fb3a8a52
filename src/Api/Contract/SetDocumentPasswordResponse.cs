namespace Groupdocs.Api.Contract
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// The JSON and XML root names are both "setpassword_response" and must change together. The
    /// empty namespace keeps the XML root unqualified. The result carries DocumentInfo's members.
    /// </summary>
    [XmlRoot("setpassword_response", Namespace = "")]
    [DataContract(Name = "setpassword_response")]
    public class SetDocumentPasswordResponse : Response<SetDocumentPasswordResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SetDocumentPasswordResponse class
        /// </summary>
        public SetDocumentPasswordResponse()
        {
        }
    }
    
    /// <summary>
    /// Contains the results of a set document password
    /// </summary>
    [DataContract]
    public class SetDocumentPasswordResult : DocumentInfo, IResult
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SetDocumentPasswordResult class
        /// </summary>
        public SetDocumentPasswordResult()
        {
        }
    }
}
