using System;
using System.Data;
using System.Linq;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Provides methods for operations with <see cref="HttpRequest"/> collection.
	/// </summary>
	public class HttpRequestRepository : EntitiesRepository<HttpRequest>, IRepository<HttpRequest>, IHttpRequestRepository
	{
		/// <summary>
		/// Initializes repository with specified context.
		/// </summary>
		/// <param name="context">Welletradb context.</param>
		public HttpRequestRepository(IWelletraDb context) : base(context)
		{
		}

		/// <summary>
		/// Gets count of requests sent by specified user for specified period.
		/// </summary>
		/// <param name="userId">User Id.</param>
		/// <param name="interval">Interval.</param>
		/// <returns>Requests count.</returns>
		public int GetRequestCount(long userId, TimeSpan interval)
		{
			int result;
			try
			{
				// The cutoff is in UTC, so ReceivedOn must hold UTC times. Example: a 1-hour
				// interval at 12:00 UTC counts requests strictly after 11:00.
				DateTime substractedTime = DateTime.Now.ToUniversalTime() - interval;
				result = _context.HttpRequests.Where(r => r.UserId == userId && r.ReceivedOn > substractedTime).Count();
			}
			catch (DataException)
			{
				// A database error gives -1 instead of an exception, so callers must tell it apart
				// from a real count of 0.
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// Gets count of requests sent by specified user for specified period.
		/// </summary>
		/// <param name="userGuid">User Guid.</param>
		/// <param name="interval">Interval.</param>
		/// <returns>Requests count.</returns>
		public int GetRequestCount(string userGuid, TimeSpan interval)
		{
			int result;
			try
			{
				DateTime substractedTime = DateTime.Now.ToUniversalTime() - interval;
				// The join to Users allows matching by Guid. A request whose UserId has no user
				// row is never counted.
				result = _context.HttpRequests.Join(_context.Users,
													r => r.UserId,
													u => u.Id,
													(r, u) => new { r, u })
													.Where(item => item.u.Guid == userGuid && item.r.ReceivedOn > substractedTime)
													.Select(item => item.r).Count();
			}
			catch (DataException)
			{
				// As in the id overload, -1 means the count could not be read.
				result = -1;
			}
			return result;
		}
	}
}
