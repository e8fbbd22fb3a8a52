/*
 * Result holding user report entries in a backing field, each written in XML as a repeated users
 * element.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	public class GetUsersReportResult : Result
	{
		private UserReportInfo[] users;

		[DataMember(Name = "users")]
		[XmlElement("users")]
		public UserReportInfo[] Users
		{
			get { return this.users; }
			set { this.users = value; }
		}

	}
}
