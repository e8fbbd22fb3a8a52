/*
 * Contract for entities identified by a settable 64-bit integer Id.
 */
namespace Groupdocs.Data
{
	public interface IEntity
	{
		long Id { get; set; }
	}
}
