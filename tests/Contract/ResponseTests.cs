/*
 * Checks the wire shape of API replies built on Response<T>. It covers the default state and the
 * status/code link, then round-trips through DataContractSerializer, DataContractJsonSerializer
 * and XmlSerializer, asserting root and member names. One representative reply
 * (GetDocumentInfoResponse) is built once and compared field by field after each round trip. A
 * reflection sweep then checks that every reply type keeps its declared XML root name under both
 * XML serializers.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Groupdocs.Api.Contract;
using Groupdocs.Api.Contract.Documents;
using Groupdocs.Api.Contract.Signature;
using Groupdocs.Common;
using Xunit;

namespace Enterprise.Tests.Contract
{
    public class ResponseTests
    {
        [Fact]
        public void NewReply_HoldsNewResultAndComposition_StatusSetsCodeByName()
        {
            var before = DateTime.UtcNow.AddSeconds(-1);
            var reply = new EchoResponse();
            // A new reply already has a Result, so tests can fill Result members directly.
            Assert.NotNull(reply.Result);
            // ComposedOn is stamped at construction. The one-second margin on each side absorbs
            // clock granularity.
            Assert.InRange(reply.ComposedOn, before, DateTime.UtcNow.AddSeconds(1));
            Assert.Equal("Ok", reply.Status);

            // Status sets Code by matching an enum name.
            reply.Status = "Failed";
            Assert.Equal(ResponseCode.Failed, reply.Code);
            // An unknown name and a null both leave the previous code in place, so Status still
            // reads "Failed".
            reply.Status = "NoSuchCode";
            reply.Status = null;
            Assert.Equal("Failed", reply.Status);

            reply.ComposedOnJS = 86400000;
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), reply.ComposedOn);
        }

        static GetDocumentInfoResponse BuildReply()
        {
            // The non-default status and the error message check that these travel alongside the
            // result.
            var reply = new GetDocumentInfoResponse { Status = "Failed", ErrorMessage = "late" };
            reply.Result.Id = 42;
            reply.Result.Guid = "g42";
            reply.Result.PageCount = 3;
            reply.Result.LastView = new DocumentViewInfo
            {
                ViewedOn = DateTimeConstants.Epoch.AddMilliseconds(1500),
                Document = new DocumentInfo { Id = 7, Name = "a.pdf", Url = "u", Type = DocumentType.Pdf, FileType = FileType.Pdf, Access = AccessLevel.Shared }
            };
            return reply;
        }

        /// <summary>
        /// Shared by the three round-trip tests. Ids come back as decimals (42m, 7m), and Code is
        /// compared rather than Status. That proves the code is rebuilt from the serialized status
        /// name.
        /// </summary>
        static void AssertSame(GetDocumentInfoResponse sent, GetDocumentInfoResponse back)
        {
            Assert.Equal(ResponseCode.Failed, back.Code);
            Assert.Equal("late", back.ErrorMessage);
            // Only the JS millisecond form is compared. Anything finer than a millisecond in
            // ComposedOn is not expected to survive.
            Assert.Equal(sent.ComposedOnJS, back.ComposedOnJS);
            Assert.Equal(42m, back.Result.Id);
            Assert.Equal("g42", back.Result.Guid);
            Assert.Equal(3, back.Result.PageCount);
            Assert.Equal(1500, back.Result.LastView.ViewedOnJS);
            var doc = back.Result.LastView.Document;
            Assert.Equal(7m, doc.Id);
            Assert.Equal("a.pdf", doc.Name);
            Assert.Equal("u", doc.Url);
            Assert.Equal(FileType.Pdf, doc.FileType);
            Assert.Equal(DocumentType.Pdf, doc.Type);
            Assert.Equal(AccessLevel.Shared, doc.Access);
        }

        [Fact]
        public void DocumentReply_RoundTripsThroughDataContractSerializer()
        {
            var sent = BuildReply();
            var dcs = new DataContractSerializer(typeof(GetDocumentInfoResponse));
            var stream = new MemoryStream();
            dcs.WriteObject(stream, sent);
            var xml = XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray()));
            // The DataContract root name matches the XmlRoot name "docinfo_response" used by
            // XmlSerializer below.
            Assert.Equal("docinfo_response", xml.Root.Name.LocalName);
            // These are contract names from every level: the reply itself, the result, the last
            // view and the nested document.
            foreach (var name in new[] { "result", "status", "error_message", "composedOn", "page_count", "last_view", "document", "url", "file_type", "type_str" })
                Assert.Contains(xml.Descendants(), e => e.Name.LocalName == name);
            stream.Position = 0;
            AssertSame(sent, (GetDocumentInfoResponse)dcs.ReadObject(stream));
        }

        [Fact]
        public void DocumentReply_RoundTripsThroughJson()
        {
            var sent = BuildReply();
            var json = new DataContractJsonSerializer(typeof(GetDocumentInfoResponse));
            var stream = new MemoryStream();
            json.WriteObject(stream, sent);
            var text = Encoding.UTF8.GetString(stream.ToArray());
            Assert.Contains("\"status\":\"Failed\"", text);
            // Dates go out in JSON as plain millisecond numbers under the contract name, not as
            // .NET date strings.
            Assert.Contains("\"composedOn\":" + sent.ComposedOnJS, text);
            Assert.Contains("\"type_str\":\"Pdf\"", text);
            Assert.Contains("\"viewed_on\":1500", text);
            stream.Position = 0;
            AssertSame(sent, (GetDocumentInfoResponse)json.ReadObject(stream));
        }

        [Fact]
        public void DocumentReply_RoundTripsThroughXmlSerializer()
        {
            var sent = BuildReply();
            var xs = new XmlSerializer(typeof(GetDocumentInfoResponse));
            var writer = new StringWriter();
            xs.Serialize(writer, sent);
            var xml = XDocument.Parse(writer.ToString());
            Assert.Equal(XName.Get("docinfo_response"), xml.Root.Name);
            Assert.Equal("Failed", (string)xml.Root.Element("status"));
            Assert.Equal(sent.ComposedOnJS, (long)xml.Root.Element("composedOn"));
            // Code has no element of its own in XmlSerializer output. Status is the only carrier
            // of the code.
            Assert.Null(xml.Root.Element("Code"));
            // Under XmlSerializer the document's file type appears as the element "file_type_str",
            // whereas the DataContract check above looks for "file_type".
            Assert.Equal("Pdf", (string)xml.Root.Element("result").Element("last_view").Element("document").Element("file_type_str"));
            AssertSame(sent, (GetDocumentInfoResponse)xs.Deserialize(new StringReader(writer.ToString())));
        }
        [Fact]
        public void EveryReply_RoundTripsUnderItsRootName()
        {
            // This collects every type in the contract assembly that derives directly from a
            // closed Response<T>. Deeper subclasses are not picked up.
            var replies = typeof(IResult).Assembly.GetTypes().Where(t => t.BaseType != null && t.BaseType.IsGenericType
                && t.BaseType.GetGenericTypeDefinition() == typeof(Response<>)).ToList();
            // The count is pinned, so adding or removing a reply type fails here until the number
            // is updated.
            Assert.Equal(129, replies.Count);
            foreach (var type in replies)
            {
                // Each reply needs a public parameterless constructor. Default instances are
                // round-tripped, so the check covers names, not values.
                var reply = Activator.CreateInstance(type);
                // Single() fails the test unless the type declares exactly one XmlRoot attribute.
                var root = type.GetCustomAttributes(typeof(XmlRootAttribute), false).Cast<XmlRootAttribute>().Single().ElementName;
                var dcs = new DataContractSerializer(type);
                var stream = new MemoryStream();
                dcs.WriteObject(stream, reply);
                // The DataContract root name must equal the XmlRoot element name.
                Assert.Equal(root, XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray())).Root.Name.LocalName);
                stream.Position = 0;
                Assert.IsType(type, dcs.ReadObject(stream));
                if (type == typeof(GetStatisticsResponse))
                    continue; // its dictionaries have no XmlSerializer form
                var xs = new XmlSerializer(type);
                var writer = new StringWriter();
                xs.Serialize(writer, reply);
                // Without a namespace, XName.Get means XmlSerializer must emit the root in no
                // namespace.
                Assert.Equal(XName.Get(root), XDocument.Parse(writer.ToString()).Root.Name);
                Assert.IsType(type, xs.Deserialize(new StringReader(writer.ToString())));
            }
        }

        static T FromJson<T>(string json)
        {
            // The JSON text is parsed with the contract names, so a wrong member name leaves the
            // property at its default.
            return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));
        }

        static XDocument ToXml<T>(T value, out T back)
        {
            var xs = new XmlSerializer(typeof(T));
            var writer = new StringWriter();
            xs.Serialize(writer, value);
            // This deserializes from the same text that is returned as XML. Callers can then check
            // both the element names and the recovered values.
            back = (T)xs.Deserialize(new StringReader(writer.ToString()));
            return XDocument.Parse(writer.ToString());
        }

        [Fact]
        public void MembersAreReadAndWrittenUnderTheirContractNames()
        {
            // Each case pairs a contract name with its property, for example "errors" with Errors
            // and "notifyOwnerOnSign" with NotifyOwnerOnSign.
            Assert.Equal(new[] { "e1" }, FromJson<DeleteQuestionnaireExecutionListResult>("{\"errors\":[\"e1\"]}").Errors);
            var form = FromJson<SignatureFormSettingsInfo>("{\"notifyOwnerOnSign\":true,\"notifyOtherOnSign\":\"a@b.org\"}");
            Assert.True(form.NotifyOwnerOnSign);
            Assert.Equal("a@b.org", form.NotifyOtherOnSign);
            var list = FromJson<SignaturePredefinedListSettingsInfo>("{\"name\":\"Cities\",\"values\":\"Oslo;Rome\"}");
            Assert.Equal("Cities", list.Name);
            Assert.Equal("Oslo;Rome", list.Values);

            SignatureTemplateInfo template;
            Assert.Equal("true", (string)ToXml(new SignatureTemplateInfo { OwnerShouldSign = true }, out template).Root.Element("ownerShouldSign"));
            Assert.True(template.OwnerShouldSign);
            SignatureTemplateDocumentsResult documents;
            Assert.Equal("t1", (string)ToXml(new SignatureTemplateDocumentsResult { TemplateId = "t1" }, out documents).Root.Element("templateId"));
            SignatureSignatureSettingsInfo settings;
            Assert.Equal("Acme", (string)ToXml(new SignatureSignatureSettingsInfo { CompanyName = "Acme" }, out settings).Root.Element("companyName"));

            JobInfo job;
            var input = new JobInputDocument { SupportedOutputFileTypes = new global::System.Collections.Generic.List<string> { "pdf" } };
            ToXml(new JobInfo { Documents = new JobDocumentsEntry { Inputs = new[] { input } } }, out job);
            // The list of output file types, nested three levels deep, must survive an
            // XmlSerializer round trip.
            Assert.Equal(new[] { "pdf" }, job.Documents.Inputs.Single().SupportedOutputFileTypes);
        }

        [Fact]
        public void StatisticsReply_RoundTripsThroughDataContractSerializer()
        {
            var sent = new GetStatisticsResponse();
            sent.Result.Breakdown = new StatisticsBreakdown();
            // The breakdown is keyed by year, then month. The month given to the constructor must
            // also come back on the value.
            sent.Result.Breakdown.Add(2020, 3, new MonthlyStatistics(3) { TotalUsers = 5 });
            var dcs = new DataContractSerializer(typeof(GetStatisticsResponse));
            var stream = new MemoryStream();
            dcs.WriteObject(stream, sent);
            stream.Position = 0;
            var back = (GetStatisticsResponse)dcs.ReadObject(stream);
            Assert.Equal(5, back.Result.Breakdown[2020][3].TotalUsers);
            Assert.Equal(3, back.Result.Breakdown[2020][3].Month);
        }
    }
}
