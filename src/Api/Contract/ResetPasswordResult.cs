/*
 * Result of a password reset, returning the affected user name under the key user_name.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class ResetPasswordResult : Result
    {
        [XmlElement( "user_name" )]
        [DataMember( Name = "user_name" )]
        public String UserName { get; set; }
    }
}
