/*
 * Stores HttpRequest records and counts a user's requests within a TimeSpan interval.
 */
using System;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface IHttpRequestService
	{
		bool AddHttpRequest(HttpRequest item);
		bool RemoveHttpRequest(HttpRequest item);
		bool UpdateHttpRequest(HttpRequest item);
		HttpRequest GetHttpRequest(decimal id);
		int GetRequestCount(long userId, TimeSpan interval);
		/// <summary>
		/// The same count, keyed by the user's guid string instead of the long key.
		/// </summary>
		int GetRequestCount(string userGuid, TimeSpan interval);
	}
}
