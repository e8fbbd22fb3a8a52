namespace Groupdocs.Api.Contract
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Response on user setting roles
    /// </summary>
    [DataContract(Name = "setroles_response")]
    [XmlRoot("setroles_response", Namespace = "")]
    public class SetUserRolesResponse : Response<SetUserRolesResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SetUserRolesResponse class
        /// </summary>
        public SetUserRolesResponse()
        {
        }
    }
    
    /// <summary>
    /// Result of user roles modification
    /// </summary>
    [DataContract]
    public class SetUserRolesResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SetUserRolesResult class
        /// </summary>
        public SetUserRolesResult()
        {
        }
    }
}
