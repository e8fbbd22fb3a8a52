/*
 * Public fields describing a user: a decimal id, a guid, a name, an email and a photo.
 */
namespace Groupdocs.Web.Helpers.JSON
{
	public class UserInfoJS
	{
		public decimal id;
		public string guid;
		public string name;
		public string email;
		public string photo;
	}
}
