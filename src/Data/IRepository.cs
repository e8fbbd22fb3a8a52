/*
 * Generic repository contract for adding, removing and updating single entities or batches with
 * bool results, committing, refreshing, and fetching by decimal or long id.
 */
namespace Groupdocs.Data
{
	using System.Collections.Generic;

	public interface IRepository<TEntity> where TEntity : class
	{
		void Commit();

		void Refresh(TEntity entity);

		bool Add(TEntity entity);

		bool Remove(TEntity entity);

		bool Update(TEntity entity);

		bool Add(IEnumerable<TEntity> entities);

		bool Remove(IEnumerable<TEntity> entities);
		
		bool Update(IEnumerable<TEntity> entities);

		TEntity Get(decimal id);

		TEntity Get(long id);
	}
}
