/*
 * Wraps a single UserInfo under the key user as the result that a UserInfoResponse carries.
 */
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;



namespace Groupdocs.Api.Contract
{
	[ DataContract ]
	public class UserInfoResult : IResult
	{
		public UserInfoResult() {}
		
		[XmlElement( "user" )]
		[ DataMember( Name = "user" ) ]		
		public UserInfo User { get; set; }

		/// <summary>
		/// ToString reads User's fields directly, so User must be set; a null User makes it throw
		/// NullReferenceException.
		/// </summary>
		public override string ToString()
		{
			if( string.IsNullOrEmpty( User.FirstName ) && string.IsNullOrEmpty( User.LastName ) )
                return User.PrimaryEmail;
			else
				return User.FirstName + " " + User.LastName;
		}
	}
}
