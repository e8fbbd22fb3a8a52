/*
 * Contract that maps a repository name string to a path string.
 */
namespace Groupdocs.Data.Json
{
	public interface IRepositoryPathFinder
	{
		string Find(string repository);
	}
}
