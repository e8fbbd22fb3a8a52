namespace Groupdocs.Api.Contract
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Response of subscription overriding
    /// </summary>
    [DataContract(Name = "setusersubscriptionplan_response")]
    [System.Xml.Serialization.XmlRoot("setusersubscriptionplan_response", Namespace = "")]
    public class SetUserSubscriptionPlanResponse : Response<SetUserSubscriptionPlanResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SetUserSubscriptionPlanResponse class
        /// </summary>
        public SetUserSubscriptionPlanResponse()
        {
        }
    }
    
    /// <summary>
    /// Contains the result of subscription overriding
    /// </summary>
    [DataContract]
    public class SetUserSubscriptionPlanResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SetUserSubscriptionPlanResult class
        /// </summary>
        public SetUserSubscriptionPlanResult()
        {
        }
    }
}
