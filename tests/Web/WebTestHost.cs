using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;

namespace Enterprise.Tests.Web
{
    /// <summary>One request driven through an IHttpHandler on an HttpContext built over an in-memory worker request.</summary>
    public class TestRequest : HttpWorkerRequest
    {
        private readonly string _method, _path, _query, _root, _contentType;
        private readonly byte[] _body;
        private readonly MemoryStream _output = new MemoryStream();
        /// <summary>
        /// Case-insensitive, so "Content-Type" is found whatever casing the runtime wrote it in.
        /// </summary>
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Stays 200 unless SendStatus reports another code.
        /// </summary>
        public int Status = 200;

        public TestRequest(string root, string method, string path, string query = "", byte[] body = null, string contentType = null)
        {
            // A null query or body becomes empty, so the later Length checks and the
            // Content-Length header work without null tests.
            _root = root; _method = method; _path = path; _query = query ?? ""; _body = body ?? new byte[0]; _contentType = contentType;
        }

        public static TestRequest Run(IHttpHandler handler, string root, string method, string path, string query = "", byte[] body = null, string contentType = null)
        {
            var request = new TestRequest(root, method, path, query, body, contentType);
            var context = new HttpContext(request);
            // Handler code that reads HttpContext.Current sees this request. The finally clears it
            // even when the handler throws, and the exception still propagates to the caller.
            HttpContext.Current = context;
            try
            {
                handler.ProcessRequest(context);
                // Flush pushes the buffered status, headers and body through SendStatus, the
                // header methods and SendResponseFromMemory into this object. Without it they may
                // not have arrived yet.
                context.Response.Flush();
            }
            finally
            {
                HttpContext.Current = null;
            }
            return request;
        }

        public static TestRequest Get(IHttpHandler handler, string root, string path, string data = null)
        {
            // Null data gives an empty query. Otherwise the data is URL-encoded and followed by
            // callback=cb, so {"guid":"x"} becomes data=%7b%22guid%22%3a%22x%22%7d&callback=cb.
            return Run(handler, root, "GET", path, data == null ? "" : "data=" + HttpUtility.UrlEncode(data) + "&callback=cb");
        }

        public byte[] Bytes { get { return _output.ToArray(); } }
        /// <summary>
        /// Text decodes as UTF-8. Json below drops the first three and the last two characters, so
        /// "cb({});" of length 7 gives Substring(3, 2), which is "{}".
        /// </summary>
        public string Text { get { return Encoding.UTF8.GetString(Bytes); } }
        /// <summary>The JSON of a JSONP reply "cb(...);".</summary>
        public string Json { get { var t = Text; return t.StartsWith("cb(") ? t.Substring(3, t.Length - 5) : t; } }
        public string ContentType { get { string v; return Headers.TryGetValue("Content-Type", out v) ? v : null; } }

        public override string GetUriPath() { return _path; }
        public override string GetQueryString() { return _query; }
        /// <summary>
        /// Path and query are joined only when the query is non-empty, for example "/x?data=1", or
        /// just "/x".
        /// </summary>
        public override string GetRawUrl() { return _query.Length > 0 ? _path + "?" + _query : _path; }
        public override string GetHttpVerbName() { return _method; }
        public override string GetHttpVersion() { return "HTTP/1.0"; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override int GetRemotePort() { return 50000; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return 8080; }
        public override string GetServerName() { return "127.0.0.1"; }
        public override string GetAppPath() { return "/"; }
        public override string GetAppPathTranslated() { return _root + Path.DirectorySeparatorChar; }
        public override string GetFilePath() { return _path; }
        /// <summary>
        /// All leading "~" and "/" characters are trimmed, so "~/gd-temp/a.docx" maps to
        /// Root/gd-temp/a.docx.
        /// </summary>
        public override string MapPath(string virtualPath) { return Path.Combine(_root, virtualPath.TrimStart('~', '/')); }
        public override string GetFilePathTranslated() { return Path.Combine(_root, _path.TrimStart('/')); }
        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentType) return _contentType;
            // Content-Length comes from the body, and Host matches the server name and local port
            // reported above.
            if (index == HeaderContentLength) return _body.Length.ToString();
            if (index == HeaderHost) return "127.0.0.1:8080";
            return null;
        }
        /// <summary>
        /// The whole body is reported as preloaded, so ReadEntityBody has nothing more to give and
        /// returns 0.
        /// </summary>
        public override byte[] GetPreloadedEntityBody() { return _body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
        public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
        /// <summary>
        /// Known headers are stored under their standard names, such as Content-Type.
        /// </summary>
        public override void SendKnownResponseHeader(int index, string value) { Headers[GetKnownResponseHeaderName(index)] = value; }
        public override void SendUnknownResponseHeader(string name, string value) { Headers[name] = value; }
        public override void SendResponseFromMemory(byte[] data, int length) { _output.Write(data, 0, length); }
        /// <summary>
        /// Responses sent from files are not captured; only in-memory writes reach Bytes.
        /// </summary>
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { }
    }
}
