/*
 * Names the envelope that carries a UserInfoResult userinfo_response, with no XML namespace, for
 * both serializers.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;



namespace Groupdocs.Api.Contract
{
	[XmlRoot( "userinfo_response", Namespace = "" )]
	[ DataContract( Name = "userinfo_response" ) ]
	public class UserInfoResponse : Response< UserInfoResult >
    {
		public UserInfoResponse() {}
	}
}
