/*
 * Carries the old and new salt strings and a reset token under fixed wire names. IsRequired keeps
 * its default of false, so any of the three can be missing and stays null.
 */
using System.Xml;
using System.Runtime.Serialization;
using System.Xml.Serialization;




namespace Groupdocs.Api.Contract
{
	[ DataContract( Name = "password" ) ]	
	public class UserPasswordInfo
	{
		public UserPasswordInfo() {}
		
		[XmlElement( "old_pswd_salt" )]
		[ DataMember( Name = "old_pswd_salt" ) ]		
		public string OldPasswordSalt{ get; set; }
		
		[XmlElement( "new_pswd_salt" )]
		[ DataMember( Name = "new_pswd_salt" ) ]		
		public string NewPasswordSalt{ get; set; }
		
		[XmlElement( "reset_token" )]
		[ DataMember( Name = "reset_token" ) ]		
		public string ResetToken{ get; set; }
	}
}
