using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Groupdocs.Api.Contract;
using Groupdocs.Api.Contract.Documents;
using Groupdocs.Common;
using Groupdocs.Engine.Documents;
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
            reply.Result.Id = 1;
            reply.Result.PageCount = 2;
            reply.Result.LastView = new DocumentViewInfo { Document = new DocumentInfo { Name = "a.pdf", Type = DocumentType.Pdf, FileType = FileType.Pdf }, ViewedOn = DateTime.UtcNow };
            var json = new MemoryStream();
            new DataContractJsonSerializer(typeof(GetDocumentInfoResponse)).WriteObject(json, reply);
            Console.WriteLine(Encoding.UTF8.GetString(json.ToArray()));

            // A Words template with a merge field, merged with one row per document.
            var docx = new MemoryStream();
            using (var package = WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                package.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text("Dear ") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }),
                    new W.SimpleField(new W.Run(new W.Text("«Name»"))) { Instruction = " MERGEFIELD Name " })));
            docx.Position = 0;
            var people = new DataTable("People");
            people.Columns.Add("Name");
            people.Rows.Add("Ann");
            people.Rows.Add("Bob");
            var merge = new AsposeWordsDataSorceTemplateOperation(DocumentsFactory.CreateDocument(docx, DocumentType.Words, ".docx"), new[] { people });
            merge.Perform();
            foreach (WordsDocument merged in merge.GetOperationResult())
            {
                var output = new MemoryStream();
                merged.GetDocument().Save(output);
                using (var package = WordprocessingDocument.Open(output, false))
                    Console.WriteLine(package.MainDocumentPart.Document.Body.InnerText);
            }
        }
    }
}
