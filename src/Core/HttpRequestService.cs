using System;
using Groupdocs.Data;
using Groupdocs.Auxiliary;

namespace Groupdocs.Core
{
	/// <summary>
	/// Provides methods for operations with <see cref="HttpRequest"/> items.
	/// </summary>
	public class HttpRequestService : ServiceBase<IHttpRequestRepository>, IHttpRequestService
	{
		/// <summary>
		/// Initializes service with specified repository.
		/// </summary>
		/// <param name="repository"><see cref="HttpRequest"/> repository.</param>
		public HttpRequestService(IHttpRequestRepository repository) : base(repository)
		{
		}

		/// <summary>
		/// Adds specified <see cref="HttpRequest"/> item to repository.
		/// </summary>
		/// <param name="item"><see cref="HttpRequest"/> to add.</param>
		public bool AddHttpRequest(HttpRequest item)
		{
			// Unlike the count methods, the item is passed to the repository without any checks.
			return _repository.Add(item);
		}

		/// <summary>
		/// Removes specified <see cref="HttpRequest"/> from repository.
		/// </summary>
		/// <param name="item"><see cref="HttpRequest"/> to remove.</param>
		/// <returns>True if object was removed; false if object was not removed.</returns>
		public bool RemoveHttpRequest(HttpRequest item)
		{
			return _repository.Remove(item);
		}

		/// <summary>
		/// Updates specified <see cref="HttpRequest"/> in repository.
		/// </summary>
		/// <param name="item"><see cref="HttpRequest"/> to update.</param>
		/// <returns>True if object was modified; false if object was not modified.</returns>
		public bool UpdateHttpRequest(HttpRequest item)
		{
			return _repository.Update(item);
		}

		/// <summary>
		/// Gets specified <see cref="HttpRequest"/> from repository.
		/// </summary>
		/// <param name="id"><see cref="HttpRequest"/> unique identifier.</param>
		/// <returns>Requested item or null if no object found.</returns>
		public HttpRequest GetHttpRequest(decimal id)
		{
			return _repository.Get(id);
		}

		/// <summary>
		/// Gets count of requests sent by specified user for specified period.
		/// </summary>
		/// <param name="userId">User Id.</param>
		/// <param name="interval">Interval.</param>
		/// <returns>Requests count.</returns>
		public int GetRequestCount(long userId, TimeSpan interval)
		{
			// Ids must be positive. The interval must be positive too, since with a zero interval
			// the cutoff is the present moment.
			Throw.IfNotGreater(userId, 0, "userId should be greater than 0.");
			Throw.IfNotGreater(interval, TimeSpan.Zero, "interval should be greater than 0.");
			// The result can be -1 when the repository hits a database error.
			return _repository.GetRequestCount(userId, interval);
		}

		/// <summary>
		/// Gets count of requests sent by specified user for specified period.
		/// </summary>
		/// <param name="userGuid">User Guid.</param>
		/// <param name="interval">Interval.</param>
		/// <returns>Requests count.</returns>
		public int GetRequestCount(string userGuid, TimeSpan interval)
		{
			// Only the null check is applied to the guid here; its format is not checked.
			Throw.IfNull(userGuid, "userGuid should not be null.");
			Throw.IfNotGreater(interval, TimeSpan.Zero, "interval should be greater than 0.");
			return _repository.GetRequestCount(userGuid, interval);
		}
	}
}
