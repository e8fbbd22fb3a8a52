using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// User address repository methods
	/// </summary>
	public class UserAddressRepository : EntitiesRepository<UserAddress>, IUserAddressRepository
	{
		/// <summary>
		/// Initializes a new instance of the UserAddressRepository class.
		/// </summary>
		/// <param name="context">Context to use.</param> 
		public UserAddressRepository(IWelletraDb context) : base(context)
		{
		}
	}
}
