// Stands in for the Google Cloud Storage server: the JSON API requests GoogleCloudProvider sends
// (resumable upload, rewrite copy, list by prefix, delete), served by HttpListener on 127.0.0.1,
// with the objects of each bucket kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GoogleCloudStorage
{
    public class StorageServer : IDisposable
    {
        private readonly Dictionary<string, SortedDictionary<string, byte[]>> buckets = new Dictionary<string, SortedDictionary<string, byte[]>>();
        private readonly Dictionary<string, KeyValuePair<string, MemoryStream>> uploads = new Dictionary<string, KeyValuePair<string, MemoryStream>>();
        private readonly HttpListener listener = new HttpListener();
        private readonly string root;

        /// <summary>
        /// Starts serving on a free port of 127.0.0.1 with the given (empty) buckets.
        /// </summary>
        public StorageServer(params string[] bucketNames)
        {
            foreach (var name in bucketNames)
                buckets[name] = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The endpoint to give the client library.</summary>
        public string BaseUri { get { return root + "storage/v1/"; } }

        /// <summary>The objects of a bucket by name.</summary>
        public IDictionary<string, byte[]> Bucket(string name)
        {
            lock (buckets) return new Dictionary<string, byte[]>(buckets[name]);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                lock (buckets)
                {
                    try { Answer(context.Request, context.Response); }
                    catch (KeyNotFoundException e) { Write(context.Response, 404, new JObject { ["error"] = new JObject { ["code"] = 404, ["message"] = e.Message } }); }
                }
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            var query = HttpUtility.ParseQueryString(request.Url.Query);
            var parts = request.RawUrl.Split('?')[0].Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            Stream body = request.InputStream;
            if (request.Headers["Content-Encoding"] == "gzip")
                body = new GZipStream(body, CompressionMode.Decompress);
            string path = string.Join("/", parts.Take(3)) + "|" + parts.Length + "|" + request.HttpMethod;
            if (path == "upload/storage/v1|6|POST")
            {
                Objects(parts[4]);
                string id = Guid.NewGuid().ToString("N");
                // Only the object name is kept from the JSON body, unlike the real service, which
                // also stores fields such as contentType and metadata given when the upload
                // starts.
                uploads[id] = new KeyValuePair<string, MemoryStream>(parts[4] + "/" + JObject.Parse(new StreamReader(body).ReadToEnd())["name"], new MemoryStream());
                response.AddHeader("Location", root + "upload/storage/v1/b/" + parts[4] + "/o?uploadType=resumable&upload_id=" + id);
                Write(response, 200, new JObject());
            }
            else if (path == "upload/storage/v1|6|PUT")
            {
                var upload = uploads[query["upload_id"]];
                body.CopyTo(upload.Value);
                string total = (request.Headers["Content-Range"] ?? "").Split('/').Last();
                if (total == "*" || upload.Value.Length < long.Parse(total))
                {
                    // With no bytes received yet this still sends a Range header, "bytes=0--1",
                    // while the real service leaves Range out of a 308 when it holds nothing.
                    response.AddHeader("Range", "bytes=0-" + (upload.Value.Length - 1));
                    Write(response, 308, null);
                    return;
                }
                uploads.Remove(query["upload_id"]);
                string bucket = upload.Key.Split('/')[0], name = upload.Key.Substring(bucket.Length + 1);
                Objects(bucket)[name] = upload.Value.ToArray();
                Write(response, 200, Describe(bucket, name));
            }
            else if (path == "storage/v1/b|5|GET")
            {
                string prefix = query["prefix"] ?? "";
                // Every matching object comes back in one response and a delimiter is ignored,
                // unlike the real service, which pages results with nextPageToken and groups names
                // by delimiter into prefixes.
                Write(response, 200, new JObject { ["kind"] = "storage#objects", ["items"] = new JArray(Objects(parts[3]).Keys.Where(n => n.StartsWith(prefix, StringComparison.Ordinal)).Select(n => Describe(parts[3], n))) });
            }
            else if (path == "storage/v1/b|6|DELETE")
            {
                if (!Objects(parts[3]).Remove(parts[5]))
                    throw new KeyNotFoundException("No such object: " + parts[3] + "/" + parts[5]);
                Write(response, 204, null);
            }
            else if (path == "storage/v1/b|11|POST" && parts[6] == "rewriteTo")
            {
                byte[] data;
                if (!Objects(parts[3]).TryGetValue(parts[5], out data))
                    throw new KeyNotFoundException("No such object: " + parts[3] + "/" + parts[5]);
                Objects(parts[8])[parts[10]] = data;
                // The copy always finishes in one call, unlike the real service, which may answer
                // done false with a rewriteToken for the client to call again.
                Write(response, 200, new JObject { ["kind"] = "storage#rewriteResponse", ["done"] = true, ["totalBytesRewritten"] = data.Length, ["objectSize"] = data.Length, ["resource"] = Describe(parts[8], parts[10]) });
            }
            else
                throw new KeyNotFoundException("Not served: " + request.HttpMethod + " " + request.RawUrl);
        }

        private SortedDictionary<string, byte[]> Objects(string bucket)
        {
            SortedDictionary<string, byte[]> objects;
            if (!buckets.TryGetValue(bucket, out objects))
                throw new KeyNotFoundException("No such bucket: " + bucket);
            return objects;
        }

        private JObject Describe(string bucket, string name)
        {
            // The object resource carries only these fields, unlike the real service, which also
            // returns others such as generation and updated.
            return new JObject { ["kind"] = "storage#object", ["bucket"] = bucket, ["name"] = name, ["size"] = Objects(bucket)[name].Length.ToString(), ["crc32c"] = Crc32c(Objects(bucket)[name]) };
        }

        private static string Crc32c(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0x82F63B78 : crc >> 1;
            }
            byte[] bytes = BitConverter.GetBytes(~crc);
            Array.Reverse(bytes);
            return Convert.ToBase64String(bytes);
        }

        private static void Write(HttpListenerResponse response, int status, JObject json)
        {
            response.StatusCode = status;
            if (json != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(json.ToString(Formatting.None));
                response.ContentType = "application/json";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            response.Close();
        }
    }
}
