/*
 * Result holding role entries through a field-backed property; XML writes them as role items
 * inside a roles wrapper.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	public class GetRolesResult : Result
	{
		private RoleInfo[] roles;

		[DataMember(Name = "roles")]
		[XmlArrayItem("role")]
		[XmlArray("roles")]
		public RoleInfo[] Roles
		{
			get { return this.roles; }
			set { this.roles = value; }
		}

	}
}
