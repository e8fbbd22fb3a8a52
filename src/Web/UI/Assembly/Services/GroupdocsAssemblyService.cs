using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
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
        private static readonly XmlSerializer PagesSerializer = new XmlSerializer(typeof(QuestionnairePageInfo[]));
        private static readonly XmlSerializer QuestionnaireSerializer = new XmlSerializer(typeof(QuestionnaireMergeInfo));
        private readonly IWelletraDb _db;

        public GroupdocsAssemblyService(IWelletraDb db)
        {
            _db = db;
        }

        public TemplateField[] GetTemplatesFields(string templatePath)
        {
            return Run("Cannot read the template fields.", () =>
                GetDocumentFields(templatePath).Select(DocumentFieldFactory.ConvertToTemplateField).ToArray());
        }

        public QuestionnaireSaveResponse CreateQuestionnaire(QuestionnaireSaveOptions options)
        {
            return Run("Cannot save the questionnaire.", () =>
            {
                var entity = options.QuestionnaireId == 0
                    ? new Groupdocs.Data.Questionnaire { Guid = Guid.NewGuid().ToString("N") }
                    : _db.Questionnaires.Single(q => q.Id == options.QuestionnaireId);
                entity.Name = options.QuestionnaireName;
                entity.Description = options.QuestionnaireDescription;
                entity.Pages = Serialize(PagesSerializer, options.QuestionnairePages ?? new QuestionnairePageInfo[0]);
                entity.ModifiedOn = DateTime.UtcNow;
                if (options.QuestionnaireId == 0)
                {
                    _db.Questionnaires.AddObject(entity);
                }

                _db.SaveChanges();

                if (!string.IsNullOrEmpty(options.OutputXmlPath))
                {
                    using (var stream = File.Create(options.OutputXmlPath))
                    {
                        QuestionnaireSerializer.Serialize(stream, ToMergeInfo(entity));
                    }
                }

                return new QuestionnaireSaveResponse { Id = (long)entity.Id, Pages = options.QuestionnairePages, OutputXmlPath = options.OutputXmlPath };
            });
        }

        public QuestionnaireMergeInfo GetQuestionnaire(long id)
        {
            return Run("Cannot read the questionnaire.", () => ToMergeInfo(_db.Questionnaires.Single(q => q.Id == id)));
        }

        public QuestionnaireMergeInfo GetQuestionnaire(string guid)
        {
            return Run("Cannot read the questionnaire.", () => ToMergeInfo(_db.Questionnaires.Single(q => q.Guid == guid)));
        }

        public QuestionnaireMergeInfo GetQuestionnaireFromXml(string questionnaireXmlPath)
        {
            return Run("Cannot read the questionnaire file.", () =>
            {
                using (var reader = File.OpenRead(questionnaireXmlPath))
                {
                    var info = (QuestionnaireMergeInfo)QuestionnaireSerializer.Deserialize(reader);
                    info.Req(Viewer.IsLicensed);
                    return info;
                }
            });
        }

        /// <summary>
        /// Merges the answers (the first value of each field) into the template and writes the document to the output path.
        /// </summary>
        public string MergeQuestionnaire(QuestionnaireMergeOptions options)
        {
            return Run("Cannot merge the questionnaire.", () =>
            {
                var table = new DataTable("Questionnaire");
                var fields = options.Fields ?? new DatasourceField[0];
                foreach (var field in fields)
                {
                    table.Columns.Add(field.Name);
                }

                table.Rows.Add(fields.Select(f => (object)(f.Values ?? new string[0]).FirstOrDefault()).ToArray());

                using (var template = OpenTemplate(options.TemplatePath))
                {
                    var operation = new AsposeWordsDataSorceTemplateOperation(template, new[] { table });
                    operation.Perform();
                    var result = operation.GetOperationResult().FirstOrDefault();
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

        public TemplateEditorField[] SaveTemplate(TemplateSaveOptions options)
        {
            throw new NotImplementedException();
        }

        private static DocumentTemplateField[] GetDocumentFields(string templatePath)
        {
            using (var template = OpenTemplate(templatePath))
            {
                return new AsposeWordsDataSorceTemplateOperation(template, (DataTable[])null).GetTemplateResult().Fields ?? new DocumentTemplateField[0];
            }
        }

        private static WordsDocument OpenTemplate(string path)
        {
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
            var pages = (QuestionnairePageInfo[])PagesSerializer.Deserialize(new StringReader(entity.Pages));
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
                throw;
            }
            catch (Exception ex)
            {
                throw new AssemblyServiceException(message + " " + ex.Message, ex);
            }
        }
    }
}
