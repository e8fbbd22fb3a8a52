/*
 * Contract for storing a country, state and city onto a user address.
 */
namespace Groupdocs.Core.Application
{
	using Groupdocs.Data;
	
	public interface IBillingAddressManagementService
	{
		void SetUserAddress(string country, string state, string city, UserAddress address);
	}
}
