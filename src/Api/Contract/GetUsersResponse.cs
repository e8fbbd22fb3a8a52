/*
 * Wraps a user list and count under the users_response root element.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "users_response", Namespace = "")]
	[DataContract(Name = "users_response")]
	public class GetUsersResponse : Response<GetUsersResult>
	{
	}
}
