/*
 * Starts the site with web/start.sh on port 18180 and checks it over real HTTP. The test polls the
 * init script until it answers, then fetches a bundle, lists the fields of a template written into
 * web/gd-temp, and checks that an unknown method gives 404. The Collection attribute groups this
 * class with any others of the same collection name, and xUnit does not run those in parallel with
 * each other.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace Enterprise.Tests.Web
{
    [Collection("web/start.sh")]
    public class WebStartTests
    {
        [Fact]
        public void SiteStartedWithTheReadmeCommandAnswersOverHttp()
        {
            // Four levels above the test output folder is taken as the repository root, where
            // web/start.sh is run from.
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            string site = "http://127.0.0.1:18180/";
            Directory.CreateDirectory(Path.Combine(repo, "web", "gd-temp"));
            Docx.Write(Path.Combine(repo, "web", "gd-temp", "start-test.docx"), "Dear [Name],");

            var start = new ProcessStartInfo("bash", "web/start.sh") { WorkingDirectory = repo, UseShellExecute = false };
            start.EnvironmentVariables["PORT"] = "18180";
            using (var server = Process.Start(start))
            {
                try
                {
                    var client = new WebClient();
                    string init = null;
                    // Polls every 2 seconds for up to 8 minutes and stops early once the script
                    // downloads or the server process exits. WebException is ignored while the
                    // server starts; if the script never answers, init stays null and the next
                    // assertion fails.
                    for (var until = DateTime.UtcNow.AddMinutes(8); init == null && DateTime.UtcNow < until && !server.HasExited; Thread.Sleep(2000))
                    {
                        try { init = client.DownloadString(site + "document-assembly/assembly/js/init.req.js"); } catch (WebException) { }
                    }

                    Assert.Contains("var GroupDocsAssemblyAppPath = 'document-assembly';", init);
                    // ResponseHeaders holds the headers of the client's last response, here the
                    // init script's.
                    Assert.Equal("text/javascript", client.ResponseHeaders["Content-Type"]);
                    Assert.Contains("fileupload", client.DownloadString(site + "bundle/js/common.js?v=1"));
                    // The JSONP reply is matched as text, including the space after the colon.
                    Assert.Contains("\"name\": \"Name\"", client.DownloadString(site + "document-assembly/assembly/GetDocumentFields?callback=cb&data=" + Uri.EscapeDataString("{\"guid\":\"start-test.docx\"}")));
                    // DownloadString throws WebException on a 404, and its Response carries the
                    // status code.
                    var missing = Assert.Throws<WebException>(() => client.DownloadString(site + "document-assembly/assembly/NoSuchMethod"));
                    Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
                }
                finally
                {
                    // The nginx process is killed using the pid in web/run/nginx.pid, and then the
                    // start script gets up to 60 seconds to exit.
                    string nginx = Path.Combine(repo, "web", "run", "nginx.pid");
                    if (File.Exists(nginx))
                    {
                        Process.Start("kill", File.ReadAllText(nginx).Trim()).WaitForExit();
                    }
                    server.WaitForExit(60000);
                }
            }
        }
    }
}
