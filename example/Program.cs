/*
 * Runs one pass through several of the program's libraries and prints each result to the console.
 * It shows a string extension, the JSON form of a document-info response, page images of a
 * generated two-page PDF, geography and user records in the data context, an upload and copy
 * against a local storage server, a rename through a Dropbox client on a local folder, a document
 * added under a user folder, and a Words mail merge. Each step builds its own inputs. The later
 * data-context blocks look up the user added by an earlier block, so the blocks must run in this
 * order.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using DropNet;
using Groupdocs.Api.Contract;
using Groupdocs.Api.Contract.Documents;
using Groupdocs.Common;
using Groupdocs.Engine.Documents;
using Groupdocs.Engine.Viewing;
using Groupdocs.Core;
using Groupdocs.Core.Application;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Groupdocs.Data.MsSql.Account;
using GoogleCloudStorage;
using WelleTra.API.Data.Google;
using WelleTraApp.CloudDisk;
using WelletraApp.Core.Common.Operations.Words.Template;
using W = DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;

namespace Example
{
    /// <summary>The one short example of the libraries.</summary>
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine(" a b ".RemoveAllSpaces());

            // A reply with a document in it, serialized as the API sends it.
            var reply = new GetDocumentInfoResponse();
            // The code sets members through reply.Result without creating it, so the response
            // constructor must supply a Result.
            reply.Result.Id = 1;
            reply.Result.PageCount = 2;
            // ViewedOn takes the current UTC time, so the printed JSON differs from run to run.
            reply.Result.LastView = new DocumentViewInfo { Document = new DocumentInfo { Name = "a.pdf", Type = DocumentType.Pdf, FileType = FileType.Pdf }, ViewedOn = DateTime.UtcNow };
            var json = new MemoryStream();
            // WriteObject writes UTF-8 JSON, and ToArray copies the whole buffer whatever the
            // Position is, so no rewind is needed before decoding.
            new DataContractJsonSerializer(typeof(GetDocumentInfoResponse)).WriteObject(json, reply);
            Console.WriteLine(Encoding.UTF8.GetString(json.ToArray()));

            // Page images of a small PDF, and its page count, through the viewing service.
            var folder = Path.Combine(Path.GetTempPath(), "example-viewing");
            // CreateDirectory does nothing when the folder already exists, so reruns reuse it.
            Directory.CreateDirectory(folder);
            // Two AddPage calls make a blank two-page PDF, so both counts printed below are
            // expected to be 2. Save overwrites sample.pdf on each run.
            using (var pdf = new PdfSharp.Pdf.PdfDocument()) { pdf.AddPage(); pdf.AddPage(); pdf.Save(Path.Combine(folder, "sample.pdf")); }
            var viewing = new ViewingService(folder, Path.Combine(folder, "work"));
            int pages = viewing.GeneratePageImages("sample.pdf", new ViewingOptions { Quality = 90, Width = 300, UsePdf = true, CheckFileDateTime = true });
            // The image path is asked for page 0 with width 300 and quality 90, the same values
            // the options above used.
            Console.WriteLine("sample.pdf: {0} pages ({1}), first page image {2}", pages, viewing.GetPageCount("sample.pdf"),
                viewing.GetCachedImageFullPath("sample.pdf", 0, true, 300, 90));

            // The data context on the in-memory store (no connection string configured), and a geography lookup.
            using (var db = new WelletraDb())
            {
                // Both services wrap repositories over the one context db.
                var countries = new CountryService(new CountryRepository(db));
                var states = new StateService(new StateRepository(db));
                var country = new Country { Name = "Norway" };
                countries.AddCountry(country);
                // CountryId is read from country.Id after AddCountry, so by then the key must be
                // set on the passed object.
                states.AddState(new State { CountryId = country.Id, Name = "Viken" });
                Console.WriteLine("{0} has state {1}", countries.GetCountry("Norway").Name, states.GetState(country.Id, "Viken").Name);
            }

            using (var server = new StorageServer("docs"))
            {
                var gcs = new GoogleCloudProvider(server.BaseUri);
                // The stream holds the five UTF-8 bytes of "hello" and starts at position 0.
                Console.WriteLine("upload: " + CloudDiskTasks.Upload(gcs, "docs", "/in/hello.txt", new MemoryStream(Encoding.UTF8.GetBytes("hello"))));
                Console.WriteLine("copy: " + CloudDiskTasks.CopyMove(gcs, "docs", "/in/hello.txt", "/out/hello.txt", false));
                Console.WriteLine("objects: " + string.Join(", ", server.Bucket("docs").Keys));
            }
            string dropbox = Path.Combine(Path.GetTempPath(), "example-dropbox");
            Directory.CreateDirectory(dropbox);
            File.WriteAllText(Path.Combine(dropbox, "a.txt"), "a");
            // File.Delete does not throw when b.txt is absent. Removing it makes each run start
            // with only a.txt, the source of the rename.
            File.Delete(Path.Combine(dropbox, "b.txt"));
            Console.WriteLine("rename: " + CloudDiskTasks.Rename(new DropNetClient(dropbox), "/a.txt", "b.txt"));

            using (var db = new WelletraDb())
            {
                var users = new UserService(new UserRepository(db));
                users.AddUser(new User { Guid = Guid.NewGuid().ToString("N"), UserName = "ann@example.test", IsPrimary = true });
                Console.WriteLine("user: " + users.GetUserByName("ann@example.test").Id);
            }

            // A document added under a user folder (the folders are created), and the folder listed.
            using (var db = new WelletraDb())
            {
                var users = new UserService(new UserRepository(db));
                var accounts = new AccountManagementService(new AccountRepository(db), new UserRepository(db), new UserEmailRepository(db));
                var folders = new FolderManagementService(new FolderService(new FolderRepository(db)), accounts, new StoragePreferencesService(new StoragePreferencesRepository(db)));
                var documents = new DocumentService(new DocumentRepository(db));
                var management = new DocumentManagementService(documents, new DocumentUserService(new DocumentUserRepository(db)),
                    new DocumentVersionService(new DocumentVersionRepository(db)), users, accounts, folders, null);
                // Ann is found in this new context, so this block relies on the user added by the
                // earlier block still being in the store.
                var ann = users.GetUserByName("ann@example.test");
                management.AddUserDocument(ann.Id, "reports/2026", new Document { Name = "q1.pdf", Guid = Guid.NewGuid().ToString("N") });
                foreach (var document in documents.GetDocumentsByPath("reports/2026", ann.Id, "Name"))
                {
                    Console.WriteLine("reports/2026: " + document.Name);
                }
            }

            // A Words template with a merge field, merged with one row per document.
            var docx = new MemoryStream();
            // Space Preserve keeps the trailing space of "Dear " in the XML. The field instruction
            // names Name, the column the table below supplies, and «Name» is only the field's
            // shown text.
            using (var package = WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                package.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text("Dear ") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }),
                    new W.SimpleField(new W.Run(new W.Text("«Name»"))) { Instruction = " MERGEFIELD Name " })));
            // The package wrote into docx when it was disposed, which moved the position, so the
            // stream is rewound before DocumentsFactory reads it.
            docx.Position = 0;
            var people = new DataTable("People");
            // The column name matches the MERGEFIELD name, and the two rows Ann and Bob are the
            // merge data.
            people.Columns.Add("Name");
            people.Rows.Add("Ann");
            people.Rows.Add("Bob");
            var merge = new AsposeWordsDataSorceTemplateOperation(DocumentsFactory.CreateDocument(docx, DocumentType.Words, ".docx"), new[] { people });
            merge.Perform();
            // The typed foreach casts each result to WordsDocument and throws InvalidCastException
            // on any other type.
            foreach (WordsDocument merged in merge.GetOperationResult())
            {
                var output = new MemoryStream();
                merged.GetDocument().Save(output);
                // The package is opened read-only, and InnerText concatenates all body text with
                // no separators.
                using (var package = WordprocessingDocument.Open(output, false))
                    Console.WriteLine(package.MainDocumentPart.Document.Body.InnerText);
            }
        }
    }
}
