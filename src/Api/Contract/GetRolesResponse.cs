/*
 * Wraps the role list under the roles_response root element and contract name.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "roles_response", Namespace = "")]
	[DataContract(Name = "roles_response")]
	public class GetRolesResponse : Response<GetRolesResult>
	{
	}
}
