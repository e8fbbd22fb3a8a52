using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Groupdocs.Api.Contract;
using Groupdocs.Api.Contract.Documents;
using Groupdocs.Common;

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
        }
    }
}
