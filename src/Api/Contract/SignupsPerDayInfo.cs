using System;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary> 
    /// Represents a signup event
    /// </summary>
    [DataContract(Name = "signup")]
    [Serializable()]
    public class SignupsPerDayInfo
    {
        /// <summary>
        /// Signup timestamp
        /// </summary>
        [DataMember(Name = "timestamp")]
        [System.Xml.Serialization.XmlElementAttribute("timestamp")]
        public DateTime Timestamp { get; set; }
        /// <summary>
        /// Signup count
        /// </summary>
        [DataMember(Name = "count")]
        [System.Xml.Serialization.XmlElementAttribute("count")]
        public int SignupCount { get; set; }
    }  
}
