/*
 * Implements the questionnaire assembly service. It reads merge fields from Word templates,
 * rewrites them with the Open XML SDK, merges answers into a template, and stores questionnaires
 * both as rows of the Questionnaires set and as XML files. Every public method runs its work
 * through Run, so a failure reaches the caller as AssemblyServiceException with a fixed message in
 * front. A TrialQuottaExceededException passes through unchanged. A questionnaire's pages are
 * stored as an XML string in the entity's Pages column: Serialize writes it with PagesSerializer,
 * and ToMergeInfo reads it back and builds the data source from each question.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Groupdocs.Api.Contract;
using Groupdocs.Data;
using Groupdocs.EmbeddedViewer;
using Groupdocs.Engine.Documents;
using Groupdocs.Web.UI.Assembly.Contracts;
using Groupdocs.Web.UI.Assembly.Exceptions;
using Groupdocs.Web.UI.Assembly.Helpers;
using WelletraApp.Core.Common.Operations.Words.Template;

namespace Groupdocs.Web.UI.Assembly.Services
{
    /// <summary>
    /// The questionnaire assembly service: template fields and merges through the Words template operation,
    /// questionnaires kept in the data context's Questionnaires set and in questionnaire XML files.
    /// </summary>
    public class GroupdocsAssemblyService : IGroupdocsAssemblyService
    {
        /// <summary>
        /// Each serializer is built once and shared by all instances. PagesSerializer handles the
        /// Pages column and QuestionnaireSerializer handles the questionnaire XML files.
        /// </summary>
        private static readonly XmlSerializer PagesSerializer = new XmlSerializer(typeof(QuestionnairePageInfo[]));
        private static readonly XmlSerializer QuestionnaireSerializer = new XmlSerializer(typeof(QuestionnaireMergeInfo));
        private readonly IWelletraDb _db;

        public GroupdocsAssemblyService(IWelletraDb db)
        {
            _db = db;
        }

        public TemplateField[] GetTemplatesFields(string templatePath)
        {
            // Reads the template's fields through GetDocumentFields and converts each one. A
            // missing template surfaces as AssemblyServiceException with this message.
            return Run("Cannot read the template fields.", () =>
                GetDocumentFields(templatePath).Select(DocumentFieldFactory.ConvertToTemplateField).ToArray());
        }

        public QuestionnaireSaveResponse CreateQuestionnaire(QuestionnaireSaveOptions options)
        {
            return Run("Cannot save the questionnaire.", () =>
            {
                // An id of 0 creates a new questionnaire with a fresh Guid in N format (32 hex
                // digits, no hyphens). Any other id must match exactly one row; otherwise Single
                // throws and Run reports "Cannot save the questionnaire."
                var entity = options.QuestionnaireId == 0
                    ? new Groupdocs.Data.Questionnaire { Guid = Guid.NewGuid().ToString("N") }
                    : _db.Questionnaires.Single(q => q.Id == options.QuestionnaireId);
                entity.Name = options.QuestionnaireName;
                entity.Description = options.QuestionnaireDescription;
                // A null page list is stored as an empty array, so Pages always holds XML that
                // ToMergeInfo can deserialize.
                entity.Pages = Serialize(PagesSerializer, options.QuestionnairePages ?? new QuestionnairePageInfo[0]);
                entity.ModifiedOn = DateTime.UtcNow;
                // Only a new entity is added to the set; an existing one was loaded from it.
                if (options.QuestionnaireId == 0)
                {
                    _db.Questionnaires.AddObject(entity);
                }

                _db.SaveChanges();

                // The XML file is written only after SaveChanges succeeds, so a failed save leaves
                // no file. File.Create overwrites any existing file at this path.
                if (!string.IsNullOrEmpty(options.OutputXmlPath))
                {
                    using (var stream = File.Create(options.OutputXmlPath))
                    {
                        QuestionnaireSerializer.Serialize(stream, ToMergeInfo(entity));
                    }
                }

                // Pages echoes the list that was passed in, so it can be null even though an empty
                // array was stored.
                return new QuestionnaireSaveResponse { Id = (long)entity.Id, Pages = options.QuestionnairePages, OutputXmlPath = options.OutputXmlPath };
            });
        }

        public QuestionnaireMergeInfo GetQuestionnaire(long id)
        {
            // Single throws when no row, or more than one row, has this id.
            return Run("Cannot read the questionnaire.", () => ToMergeInfo(_db.Questionnaires.Single(q => q.Id == id)));
        }

        public QuestionnaireMergeInfo GetQuestionnaire(string guid)
        {
            // The comparison is exact. Questionnaires created here store their Guid in N format,
            // so a guid written with hyphens finds no row.
            return Run("Cannot read the questionnaire.", () => ToMergeInfo(_db.Questionnaires.Single(q => q.Guid == guid)));
        }

        public QuestionnaireMergeInfo GetQuestionnaireFromXml(string questionnaireXmlPath)
        {
            return Run("Cannot read the questionnaire file.", () =>
            {
                // A missing file makes File.OpenRead throw, which Run reports as "Cannot read the
                // questionnaire file."
                using (var reader = File.OpenRead(questionnaireXmlPath))
                {
                    var info = (QuestionnaireMergeInfo)QuestionnaireSerializer.Deserialize(reader);
                    // Questionnaires loaded from files get the same Req call that ToMergeInfo
                    // applies to database rows.
                    info.Req(Viewer.IsLicensed);
                    return info;
                }
            });
        }

        /// <summary>
        /// Merges the answers (the first value of each field) and the posted images (files uploaded to the temp
        /// folder's DocumentCache) into the template and writes the document to the output path.
        /// </summary>
        public string MergeQuestionnaire(QuestionnaireMergeOptions options)
        {
            return Run("Cannot merge the questionnaire.", () =>
            {
                // Keys are field names. A later field or image with the same name overwrites an
                // earlier one, so each name ends up as exactly one column.
                var values = new Dictionary<string, object>();
                foreach (var field in options.Fields ?? new DatasourceField[0])
                {
                    // Only the first value is used; a field with no values maps to null.
                    values[field.Name] = (field.Values ?? new string[0]).FirstOrDefault();
                }

                foreach (var image in options.Images ?? new PostedImage[0])
                {
                    // Remove maps the field to null. Otherwise the bytes are read from
                    // DocumentCache under the cached-files temp path, using only the file name
                    // part of the URL. For example, "x/y/img1.png" reads DocumentCache/img1.png,
                    // and a missing file throws.
                    values[image.Field] = image.Action == PostedImageAction.Remove ? null
                        : File.ReadAllBytes(Path.Combine(WidgetFactory.GetCachedFilesTempPath(), "DocumentCache", Path.GetFileName(image.Url)));
                }

                var table = new DataTable("Questionnaire");
                foreach (var name in values.Keys)
                {
                    table.Columns.Add(name, typeof(object));
                }

                // The single row lines up with the columns because a Dictionary enumerates Values
                // in the same order as Keys.
                table.Rows.Add(values.Values.ToArray());

                using (var template = OpenTemplate(options.TemplatePath))
                {
                    var operation = new AsposeWordsDataSorceTemplateOperation(template, new[] { table });
                    operation.Perform();
                    var result = operation.GetOperationResult().FirstOrDefault();
                    // An empty result list is reported as an error rather than leaving no output
                    // file.
                    if (result == null)
                    {
                        throw new InvalidOperationException("The merge gave no document.");
                    }

                    ((WordsDocument)result).GetDocument().Save(options.OutputPath);
                    return options.OutputPath;
                }
            });
        }

        public TemplateEditorField[] GetTemplateEditorFields(string templatePath)
        {
            return Run("Cannot read the template fields.", () =>
                GetDocumentFields(templatePath).Select(DocumentFieldFactory.ConvertFromDocumentTemplateField).ToArray());
        }

        /// <summary>
        /// Writes the fields into the template as its merge fields: fields the document lacks are added, each in a
        /// paragraph of its own at the end, and merge fields not in the list are removed. Gives the fields read back.
        /// </summary>
        public TemplateEditorField[] SaveTemplate(TemplateSaveOptions options)
        {
            return Run("Cannot save the template.", () =>
            {
                // Only the names are kept. This list decides which merge fields survive and which
                // are added.
                var names = (options.Fields ?? new TemplateEditorField[0]).Select(DocumentFieldFactory.ConvertToDocumentTemplateField).Select(f => f.Name).ToList();
                if (!File.Exists(options.InputPath))
                {
                    throw new FileNotFoundException("The template is not found.", Path.GetFileName(options.InputPath));
                }

                // With different paths, the input is copied over the output and only the copy is
                // edited. With equal paths, the input is edited in place.
                if (options.OutputPath != options.InputPath)
                {
                    File.Copy(options.InputPath, options.OutputPath, true);
                }

                using (var document = WordprocessingDocument.Open(options.OutputPath, true))
                {
                    var body = document.MainDocumentPart.Document.Body;
                    var present = new List<string>();
                    // ToList takes a snapshot, so elements removed inside the loop do not disturb
                    // the enumeration.
                    foreach (var field in body.Descendants<SimpleField>().ToList())
                    {
                        // A simple field holds its instruction in an attribute, so removing that
                        // single element removes the whole field.
                        RemoveUnlisted(MergeFieldName(field.Instruction), names, present, new OpenXmlElement[] { field });
                    }

                    // A complex field keeps its instruction in FieldCode text inside a run. An
                    // unlisted one is removed together with the runs from its begin mark to its
                    // end mark.
                    foreach (var code in body.Descendants<FieldCode>().ToList())
                    {
                        var runs = FieldRuns(code.Parent);
                        RemoveUnlisted(MergeFieldName(code.Text), names, present, runs);
                    }

                    // Except skips names already present and also drops duplicates. For names [A,
                    // B, B] with only A in the document, one paragraph is appended, for B.
                    foreach (var name in names.Except(present))
                    {
                        body.Append(new Paragraph(new SimpleField(new Run(new Text("«" + name + "»"))) { Instruction = " MERGEFIELD " + name + " " }));
                    }

                    document.MainDocumentPart.Document.Save();
                }

                // The fields are read back from the saved output, so the reply reflects the
                // document as written.
                return GetTemplateEditorFields(options.OutputPath);
            });
        }

        private static string MergeFieldName(string instruction)
        {
            // Takes the word after MERGEFIELD, skipping an opening quote and stopping at a quote,
            // white space or backslash. For example, MERGEFIELD "Client" \* MERGEFORMAT gives
            // Client, and a quoted name with a space, such as "First Name", gives First. Other
            // field types, or a null instruction, give null.
            var match = System.Text.RegularExpressions.Regex.Match(instruction ?? string.Empty, @"^\s*MERGEFIELD\s+""?([^""\s\\]+)");
            return match.Success ? match.Groups[1].Value : null;
        }

        private static void RemoveUnlisted(string name, List<string> names, List<string> present, IEnumerable<OpenXmlElement> elements)
        {
            // Fields that are not merge fields are left in place.
            if (name == null)
            {
                return;
            }

            if (names.Contains(name))
            {
                // Recording the name stops SaveTemplate from adding it again. A name found twice
                // is recorded twice, which Except ignores.
                present.Add(name);
                return;
            }

            foreach (var element in elements)
            {
                element.Remove();
            }
        }

        /// <summary>
        /// The runs of a complex field, from its begin mark to its end mark, around the run holding its code.
        /// </summary>
        private static List<OpenXmlElement> FieldRuns(OpenXmlElement codeRun)
        {
            // Walks backwards, inserting each sibling at the front, until it reaches one with a
            // Begin field char. It then walks forwards until it reaches one with an End field
            // char. If no mark is found, a walk runs to the parent's first or last child.
            var runs = new List<OpenXmlElement> { codeRun };
            for (var run = codeRun.PreviousSibling(); run != null; run = run.PreviousSibling())
            {
                runs.Insert(0, run);
                if (run.Descendants<FieldChar>().Any(c => c.FieldCharType == FieldCharValues.Begin))
                {
                    break;
                }
            }

            for (var run = codeRun.NextSibling(); run != null; run = run.NextSibling())
            {
                runs.Add(run);
                if (run.Descendants<FieldChar>().Any(c => c.FieldCharType == FieldCharValues.End))
                {
                    break;
                }
            }

            return runs;
        }

        private static DocumentTemplateField[] GetDocumentFields(string templatePath)
        {
            using (var template = OpenTemplate(templatePath))
            {
                // The operation runs with no data tables only to read the fields, and a null
                // Fields result becomes an empty array.
                return new AsposeWordsDataSorceTemplateOperation(template, (DataTable[])null).GetTemplateResult().Fields ?? new DocumentTemplateField[0];
            }
        }

        private static WordsDocument OpenTemplate(string path)
        {
            // The existence check comes first so that the exception carries only the file name.
            // Callers dispose the returned document.
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The template is not found.", Path.GetFileName(path));
            }

            var document = new WordsDocument();
            document.Open(path);
            return document;
        }

        private static QuestionnaireMergeInfo ToMergeInfo(Groupdocs.Data.Questionnaire entity)
        {
            // Pages holds XML written by Serialize. A null Pages value makes StringReader throw,
            // and that ends up in Run.
            var pages = (QuestionnairePageInfo[])PagesSerializer.Deserialize(new StringReader(entity.Pages));
            // DataSource has one field per question, across all pages and in page order. A default
            // answer becomes the only value; with no default answer the values array is empty. For
            // example, pages with 2 and 3 questions give 5 fields.
            var info = new QuestionnaireMergeInfo
            {
                QuestionnaireId = entity.Id,
                Title = entity.Name,
                Description = entity.Description,
                Pages = pages,
                DataSource = pages.SelectMany(p => p.Questions ?? new QuestionInfo[0])
                    .Select(q => new DatasourceField { Name = q.Field, Values = q.DefAnswer == null ? new string[0] : new[] { q.DefAnswer }, RegionName = q.RegionName })
                    .ToArray()
            };
            info.Req(Viewer.IsLicensed);
            return info;
        }

        private static string Serialize(XmlSerializer serializer, object value)
        {
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Runs a service call; a failure comes out as an AssemblyServiceException, a reached trial quota as it is.
        /// </summary>
        private static T Run<T>(string message, Func<T> call)
        {
            try
            {
                return call();
            }
            catch (TrialQuottaExceededException)
            {
                // The quota exception is rethrown as it is, so callers can tell a reached quota
                // apart from other failures.
                throw;
            }
            catch (Exception ex)
            {
                // The inner message is appended to the fixed text, for example "Cannot read the
                // questionnaire. Sequence contains no elements."
                throw new AssemblyServiceException(message + " " + ex.Message, ex);
            }
        }
    }
}
