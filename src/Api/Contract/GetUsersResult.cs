/*
 * Result holding a user list and a count, both in backing fields.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	public class GetUsersResult : Result
	{
		private UserInfo[] users;
		private int count;

		[XmlArray("users")]
        [XmlArrayItem("user")]
        [DataMember(Name = "users")]
        public UserInfo[] Users
		{
			get { return this.users; }
			set { this.users = value; }
		}

		/// <summary>
		/// No XmlElement, so XML uses the member name Count; it is set apart from Users.Length.
		/// </summary>
		[DataMember(Name = "count")]
		public int Count
		{
			get { return this.count; }
			set { this.count = value; }
		}

	}
}
