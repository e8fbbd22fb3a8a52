/*
 * Contract exposing a single parameterless Init method for the database provider.
 */
namespace Groupdocs.Data.Signature
{
	public interface IDatabaseProvider
	{
		void Init();
	}
}
