/*
 * Exercises the JSON service methods of the assembly handler end to end. Template writes a .docx
 * into WebSite.Temp, requests go through WebSite.Post (JSON body) or WebSite.Get (JSONP with
 * callback cb), and WebSite.Parse turns replies into dictionaries and arrays. The tests cover
 * listing merge fields, storing questionnaires and reading them back through the handler and
 * directly through the database-backed service, merging answers into a downloadable document, and
 * rewriting a template's field list. All tests share one temp folder, and each writes its own file
 * names.
 */
using System.Web;
using System.IO;
using System.Linq;
using Groupdocs.Data.MsSql;
using Groupdocs.Web.UI.Assembly.Exceptions;
using Groupdocs.Web.UI.Assembly.Services;
using Xunit;

namespace Enterprise.Tests.Web
{
    public class WebServiceTests
    {
        private static string Template(string name, params string[] lines)
        {
            // CreateDirectory does nothing when the folder exists, so calling it on every use is
            // harmless.
            Directory.CreateDirectory(WebSite.Temp);
            Docx.Write(Path.Combine(WebSite.Temp, name), lines);
            // Returns the bare name, since the requests below refer to templates by their name
            // inside the temp folder.
            return name;
        }

        private static string[] Names(dynamic fields)
        {
            // JavaScriptSerializer yields object[] for JSON arrays and dictionaries for objects,
            // so each field is cast back and its "name" entry read.
            return ((object[])fields).Select(f => (string)((dynamic)f)["name"]).ToArray();
        }

        [Fact]
        public void DocumentFieldsAreListedByPostAndByJsonp()
        {
            Template("fields.docx", "Dear [Name],", "from [City]");

            var posted = WebSite.Parse(WebSite.Post("GetDocumentFields", "{\"guid\":\"fields.docx\"}").Text);
            Assert.Equal("done", posted["type"]);
            // Fields come back in document order: Name from the first paragraph, City from the
            // second.
            Assert.Equal(new[] { "Name", "City" }, Names(posted["fields"]));

            var jsonp = WebSite.Get("GetDocumentFields", "{\"guid\":\"fields.docx\"}");
            // Get adds callback=cb, so the reply is JSONP, and Json strips the wrapper before
            // parsing.
            Assert.StartsWith("cb(", jsonp.Text);
            Assert.Equal(new[] { "Name", "City" }, Names(WebSite.Parse(jsonp.Json)["fields"]));

            // The same request with a callback name containing a space is answered with status 500
            // and a JSON error message.
            var unnamed = TestRequest.Run(new Groupdocs.Web.UI.Assembly.GroupdocsAssemblyHttpHandler(), WebSite.Root, "GET", WebSite.Prefix + "GetDocumentFields",
                "data=" + HttpUtility.UrlEncode("{\"guid\":\"fields.docx\"}") + "&callback=" + HttpUtility.UrlEncode("show fields"));
            Assert.Equal(500, unnamed.Status);
            Assert.Equal("Invalid callback.", WebSite.Parse(unnamed.Text)["message"]);
        }

        [Fact]
        public void QuestionnaireIsStoredAndReadBackByIdGuidAndXmlFile()
        {
            Template("survey.docx", "[Name]");
            const string pages = "\"pages\":[{\"number\":1,\"title\":\"About you\",\"questions\":[{\"field\":\"Name\",\"text\":\"Your name?\",\"def_answer\":\"Ann\"}]}]";
            var created = WebSite.Parse(WebSite.Post("CreateQuestionnaire",
                "{\"mergeList\":[\"survey.docx\"],\"questionnaireName\":\"Survey\",\"outDocument\":\"survey.xml\",\"status\":1," + pages + "}").Text);
            var added = WebSite.Parse(WebSite.Post("AddQuestionnaire", "{\"mergeList\":[\"survey.docx\"],\"questionnaireName\":\"Other\",\"outDocument\":\"other.xml\"," + pages + "}").Text);
            // CreateQuestionnaire and AddQuestionnaire each store a record with its own id.
            Assert.NotEqual(created["id"], added["id"]);
            Assert.EndsWith("survey.xml", (string)created["outputXmlPath"]);

            var byId = WebSite.Parse(WebSite.Get("GetQuestionnaireFields", "{\"questionnaireId\":\"" + created["id"] + "\"}").Json);
            Assert.Equal("Survey", byId["title"]);
            Assert.Equal("Your name?", byId["pages"][0]["questions"][0]["text"]);
            Assert.Equal("Name", byId["dataSource"][0]["name"]);
            Assert.False(byId["lic"]);

            // Reading by the guid "survey.xml" goes through the XML file named as outDocument at
            // creation, and the default answer survives the round trip.
            var fromXml = WebSite.Parse(WebSite.Post("GetQuestionnaireFields", "{\"guid\":\"survey.xml\"}").Text);
            Assert.Equal("Survey", fromXml["title"]);
            Assert.Equal("Ann", fromXml["pages"][0]["questions"][0]["def_answer"]);

            using (var db = new WelletraDb("Data Source=web-tests"))
            {
                // A boxed int cannot be unboxed straight to decimal without an
                // InvalidCastException, so it is unboxed to int and then widened. ToList loads
                // every row before the match.
                var guid = db.Questionnaires.ToList().Single(q => q.Id == (decimal)(int)created["id"]).Guid;
                Assert.Equal("Survey", new GroupdocsAssemblyService(db).GetQuestionnaire(guid).Title);
                // An unknown guid throws AssemblyServiceException instead of returning null.
                Assert.Throws<AssemblyServiceException>(() => new GroupdocsAssemblyService(db).GetQuestionnaire("no-such-guid"));
            }
        }

        [Fact]
        public void AnswersAreMergedIntoTheDownloadedDocument()
        {
            Template("letter.docx", "Dear [Name] of [City],");
            var reply = WebSite.Parse(WebSite.Post("MergeQuestionnaire",
                "{\"sourceGuid\":\"letter.docx\",\"outputFilename\":\"letter-ann.docx\",\"datasourceItems\":[{\"name\":\"Name\",\"values\":[\"Ann\"]},{\"name\":\"City\",\"values\":[\"Oslo\"]}]}").Text);

            Assert.Equal("done", reply["type"]);
            string url = reply["url"]["download"];
            // The download URL is site-relative under /gd-temp, the folder WebSite sets as Temp,
            // so trimming the slash and combining it with Root finds the file.
            Assert.Equal("/gd-temp/letter-ann.docx", url);
            // Both fields are replaced by their values, and no guillemet placeholder text is left.
            Assert.Equal("Dear Ann of Oslo,", Docx.Text(Path.Combine(WebSite.Root, url.TrimStart('/'))));
        }

        [Fact]
        public void TemplateEditorFieldsAreReadEditedAndWrittenBack()
        {
            Template("editor.docx", "Dear [Name],", "[City]");
            var read = WebSite.Parse(WebSite.Post("GetTemplateEditorFields", "{\"inputPath\":\"editor.docx\"}").Text);
            Assert.Equal(new[] { "Name", "City" }, Names(read["fields"]));

            var saved = WebSite.Parse(WebSite.Post("SaveTemplate",
                "{\"inputPath\":\"editor.docx\",\"outputPath\":\"editor-2.docx\",\"fields\":[{\"name\":\"Name\",\"fieldtype\":\"TextBox\"},{\"name\":\"Phone\",\"fieldtype\":\"TextBox\"}]}").Text);
            // SaveTemplate replies with the field array itself. Name is kept, City is dropped and
            // Phone is added, as listed.
            Assert.Equal(new[] { "Name", "Phone" }, Names(saved));

            var reread = WebSite.Parse(WebSite.Post("GetTemplateEditorFields", "{\"inputPath\":\"editor-2.docx\"}").Text);
            // Reading the written file again shows the saved list.
            Assert.Equal(new[] { "Name", "Phone" }, Names(reread["fields"]));
        }
    }
}
