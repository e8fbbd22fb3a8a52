using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Keys are scoped by user and an area string; the active and generate calls both take that
	/// same pair.
	/// </summary>
	public interface IUserEmbedKeyService
	{
		bool Add(UserEmbedKey key);
		bool Update(UserEmbedKey key);

		/// <summary>
		/// Gets the specified UserEmbedKey from GUID and update usage counters
		/// </summary>
		UserEmbedKey GetFromGuid(string guid, bool updateCounter);

		/// <summary>
		/// Gets currently used embed key
		/// </summary>
		UserEmbedKey ActiveKeyForUser(User user, string area);

		/// <summary>
		/// Generates new embed key
		/// </summary>
		UserEmbedKey GenerateKeyForUser(User user, string area);
	}
}
