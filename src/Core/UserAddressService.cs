using Groupdocs.Auxiliary;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Provides methods to manipulate  user addresses.
	/// </summary>
	public class UserAddressService : ServiceBase<IUserAddressRepository>, IUserAddressService
	{
		/// <summary>
		/// Initializes a new instance of the UserAddressService class.
		/// </summary>
		/// <param name="repository">Repository.</param> 
		public UserAddressService(IUserAddressRepository repository)
			: base(repository)
		{
		}

		public bool AddUserAddress(UserAddress item)
		{
			// Guard: a null item is refused before it reaches the repository.
			Throw.IfNull(item, "item");
			
			return _repository.Add(item);
		}

		public bool RemoveUserAddress(UserAddress item)
		{
			Throw.IfNull(item, "item");
			
			return _repository.Remove(item);
		}

		public bool UpdateUserAddress(UserAddress item)
		{
			Throw.IfNull(item, "item");
			
			return _repository.Update(item);
		}

		public UserAddress GetUserAddress(decimal id)
		{
			// Guard: ids must be greater than 0, so zero and negatives fail early.
			Throw.IfNotGreater(id, 0, "id");
			return _repository.Get(id);
		}
	}
}
