namespace Groupdocs.Api.Contract
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// SetUserStatusResponse
    /// </summary>
    [DataContract(Name = "setuserstatus_response")]
    [System.Xml.Serialization.XmlRoot("setuserstatus_response", Namespace = "")]
    public class SetUserStatusResponse : Response<SetUserStatusResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SetUserStatusResponse class
        /// </summary>
        public SetUserStatusResponse()
        {
        }
    }
    
    /// <summary>
    /// SetUserStatusResult
    /// </summary>
    [DataContract]
    public class SetUserStatusResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SetUserStatusResult class
        /// </summary>
        public SetUserStatusResult()
        {
        }
    }
}
