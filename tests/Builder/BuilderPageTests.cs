/*
 * Runs the site end to end and checks that the questionnaire builder page works. It starts
 * web/start.sh on a free port and polls Default.aspx until it answers. It then opens that page in
 * headless Chromium and drives it over the DevTools protocol through the nested DevTools class,
 * whose Send, Eval and WaitFor calls share one WebSocket and one request counter. After checking
 * the four template fields, it names and saves a questionnaire and reads the saved structure back
 * through GetQuestionnaireFields. The finally block stops the browser and nginx, waits for the
 * server script and deletes the browser profile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using Xunit;

namespace Enterprise.Tests.Builder
{
    /// <summary>
    /// xUnit runs tests that share a collection one after another, so two tests that each start
    /// web/start.sh never run at the same time.
    /// </summary>
    [Collection("web/start.sh")]
    public class BuilderPageTests
    {
        private static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        [Fact]
        public void BuilderPageShowsTheTemplateFieldsAndSavesANamedQuestionnaire()
        {
            // The repository root is taken as four folders above the test output folder.
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            // Binding to port 0 lets the system pick a free port, which is read and then released
            // so the server can listen on it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string port = ((IPEndPoint)free.LocalEndpoint).Port.ToString(), site = "http://127.0.0.1:" + port + "/";
            free.Stop();
            string profile = Path.Combine(Path.GetTempPath(), "builder-chromium-" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo("bash", "web/start.sh") { WorkingDirectory = repo, UseShellExecute = false };
            start.EnvironmentVariables["PORT"] = port;
            Process server = Process.Start(start), browser = null;
            try
            {
                var client = new WebClient();
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                string page = null;
                // Polls every 2 s for up to 8 minutes and stops early if the server script exits.
                // A WebException while the site is not yet listening only means another try; if no
                // page ever loads, page stays null and the next assert fails.
                for (var until = DateTime.UtcNow.AddMinutes(8); page == null && DateTime.UtcNow < until && !server.HasExited; Thread.Sleep(2000))
                {
                    try { page = client.DownloadString(site + "Default.aspx"); } catch (WebException) { }
                }
                Assert.Contains("questionnaireBuilder(", page);

                browser = Process.Start(new ProcessStartInfo("/usr/bin/chromium", "--headless --no-sandbox --disable-gpu --disable-background-networking " +
                    "--disable-component-update --no-first-run --host-resolver-rules=\"MAP * ~NOTFOUND, EXCLUDE 127.0.0.1\" --remote-debugging-port=0 --user-data-dir=" + profile + " " + site + "Default.aspx") { UseShellExecute = false });
                using (var tab = new DevTools(profile))
                {
                    // Until four fields exist, the expression gives false, which WaitFor keeps
                    // polling on; after that it gives their names joined by commas.
                    string fields = tab.WaitFor("$('.qb-field-name').length == 4 && $('.qb-field-name').map(function () { return $(this).text(); }).get().join()");
                    // If the check fails, the message adds the page's readyState and each loaded
                    // resource with its status.
                    Assert.True(fields == "FirstName,LastName,OrderNumber,City", fields + " in " + tab.Eval("document.readyState + performance.getEntriesByType('resource').map(function (e) { return ' ' + e.name + ' ' + e.responseStatus; })"));

                    // void makes the expression give no value. Focusing first is needed because
                    // Input.insertText types into whichever element has focus, as a user would.
                    tab.Eval("void $('.qb-name').focus()");
                    tab.Send("Input.insertText", new { text = "Order letter" });
                    // The comma expression runs in order: add a page, set the last page selector
                    // to 2, then save. The asserts below expect this to leave City alone on the
                    // second page.
                    tab.Eval("void ($('.qb-add-page').click(), $('.qb-page').last().val('2'), $('.qb-save').click())");
                    // Waits until the saved questionnaire's id has been written into .qb-id.
                    string id = tab.WaitFor("$('.qb-id').text()");
                    Assert.Matches("^[0-9]+$", id);

                    var reply = (Dictionary<string, object>)Json.DeserializeObject(client.UploadString(site + "document-assembly/assembly/GetQuestionnaireFields", "{\"questionnaireId\":\"" + id + "\"}"));
                    Assert.Equal("Order letter", reply["title"]);
                    var pages = ((object[])reply["pages"]).Cast<Dictionary<string, object>>().ToArray();
                    Assert.Equal(new[] { "FirstName", "LastName", "OrderNumber" }, ((object[])pages[0]["questions"]).Select(q => ((Dictionary<string, object>)q)["field"]));
                    Assert.Equal(new[] { "City" }, ((object[])pages[1]["questions"]).Select(q => ((Dictionary<string, object>)q)["field"]));
                }
            }
            finally
            {
                if (browser != null)
                {
                    // The browser is stopped with kill, and its exit is then awaited for up to 30
                    // s.
                    Process.Start("kill", browser.Id.ToString()).WaitForExit();
                    browser.WaitForExit(30000);
                }
                // When web/run/nginx.pid exists, the pid it holds is killed, and start.sh then
                // gets up to 60 s to end.
                string nginx = Path.Combine(repo, "web", "run", "nginx.pid");
                if (File.Exists(nginx))
                {
                    Process.Start("kill", File.ReadAllText(nginx).Trim()).WaitForExit();
                }
                server.WaitForExit(60000);
                // Deleting the profile can fail with an IOException, for example while the browser
                // still holds its files; that is ignored.
                try { Directory.Delete(profile, true); } catch (IOException) { }
            }
        }

        /// <summary>The browser's first tab through the DevTools protocol.</summary>
        private sealed class DevTools : IDisposable
        {
            private readonly ClientWebSocket _socket = new ClientWebSocket();
            private int _id;

            public DevTools(string profile)
            {
                // Waits up to a minute for Chromium to write its port file, whose first line is
                // the port. If the file never appears, ReadAllLines throws.
                string portFile = Path.Combine(profile, "DevToolsActivePort");
                for (var until = DateTime.UtcNow.AddMinutes(1); !File.Exists(portFile) && DateTime.UtcNow < until; Thread.Sleep(200)) { }
                string port = File.ReadAllLines(portFile)[0];
                var tabs = (object[])Json.DeserializeObject(new WebClient().DownloadString("http://127.0.0.1:" + port + "/json/list"));
                // /json/list lists the debug targets. The first one of type page is the tab
                // showing the site.
                var tab = tabs.Cast<Dictionary<string, object>>().First(t => (string)t["type"] == "page");
                _socket.ConnectAsync(new Uri((string)tab["webSocketDebuggerUrl"]), CancellationToken.None).Wait();
            }

            public Dictionary<string, object> Send(string method, object parameters)
            {
                // Ids count up from 1, so each request's reply can be told apart from the others.
                int id = ++_id;
                // This serializes as {"id":…,"method":…,"params":…}; the name needs @ because
                // params is a C# keyword.
                var request = Encoding.UTF8.GetBytes(Json.Serialize(new { id, method, @params = parameters }));
                _socket.SendAsync(new ArraySegment<byte>(request), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
                // Replies are read until one carries this request's id. Events, which have no id,
                // and any other replies are dropped.
                while (true)
                {
                    var message = new MemoryStream();
                    var buffer = new byte[65536];
                    WebSocketReceiveResult received;
                    // A message can arrive in several frames, so 64 KiB chunks are collected until
                    // EndOfMessage.
                    do
                    {
                        received = _socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                        message.Write(buffer, 0, received.Count);
                    } while (!received.EndOfMessage);

                    var reply = (Dictionary<string, object>)Json.DeserializeObject(Encoding.UTF8.GetString(message.ToArray()));
                    if (reply.ContainsKey("id") && (int)reply["id"] == id)
                    {
                        return reply;
                    }
                }
            }

            /// <summary>The value of a script in the page, as a string; null when it has none.</summary>
            public string Eval(string script)
            {
                // returnByValue makes the page send the value itself rather than a reference to a
                // remote object. The RemoteObject sits at result.result.
                var reply = Send("Runtime.evaluate", new { expression = script, returnByValue = true });
                var result = (Dictionary<string, object>)((Dictionary<string, object>)reply["result"])["result"];
                return result.ContainsKey("value") ? Convert.ToString(result["value"]) : null;
            }

            /// <summary>Polls a script until it gives a value other than "", "false" or null (also while jQuery is not there yet).</summary>
            public string WaitFor(string script)
            {
                string value = null;
                // Polls every 300 ms for up to 3 minutes. On timeout it returns the last value,
                // still null, "" or "false", so the caller's assert fails with it.
                for (var until = DateTime.UtcNow.AddMinutes(3); (value == null || value == "" || value == "false") && DateTime.UtcNow < until; Thread.Sleep(300))
                {
                    // Wrapping the script in String turns a boolean false into the string "false"
                    // rather than the "False" that Convert.ToString would give. Before jQuery
                    // loads, the expression gives null, which keeps the loop going.
                    value = Eval("window.jQuery ? String(" + script + ") : null");
                }

                return value;
            }

            public void Dispose()
            {
                _socket.Dispose();
            }
        }
    }
}
