/*
 * Extends the generic HTTP request repository with request counts over a TimeSpan interval, for a
 * user given by long id or by guid string.
 */
using Groupdocs.Data;
using System;

namespace Groupdocs.Core
{
    public interface IHttpRequestRepository : Groupdocs.Data.IRepository<HttpRequest>
    {
        int GetRequestCount(long userId, TimeSpan interval);

        int GetRequestCount(string userGuid, TimeSpan interval);
    }
}
