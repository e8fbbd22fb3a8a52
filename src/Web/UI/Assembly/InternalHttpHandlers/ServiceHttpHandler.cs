/*
 * Serves the assembly widget's HTTP service endpoints. ProcessRequest takes the last segment of
 * the request path as a method name and sends it to a private handler or to a separate view or
 * image handler, answering 404 for unknown names. Each JSON handler reads its payload from the
 * "data" query parameter on GET (JSONP) or from the request body otherwise. It resolves
 * client-supplied file names inside the cached-files temp folder through GetTempFilePath, calls
 * IGroupdocsAssemblyService, and writes the result through WriteContext. Any exception escaping a
 * handler becomes a 500 JSON error object in ProcessRequest, and every request served by an
 * instance shares the temp path and service fixed when that instance was created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Management;
using System.Web.Routing;
using System.Web.Script.Serialization;

using Groupdocs.Api.Contract;
using Groupdocs.Common;
using Groupdocs.EmbeddedViewer;
using Groupdocs.Web.UI.Assembly.Contracts;
using Groupdocs.Web.UI.Assembly.Handlers;
using Groupdocs.Web.UI.Assembly.Handlers.Preview;
using Groupdocs.Web.UI.Assembly.Helpers;
using Groupdocs.Web.UI.Assembly.Services;
using Groupdocs.Web.UI.Contracts;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using StructureMap;
using System.Text;
using System.Text.RegularExpressions;
using Groupdocs.Web.UI.Assembly.Module;
using Groupdocs.Web.UI.Handlers;
using Groupdocs.Web.UI.Assembly.Exceptions;

namespace Groupdocs.Web.UI.Assembly.InternalHttpHandlers
{
    internal class ServiceHttpHandler : IHttpHandler
    {
        /// <summary>
        /// Formatted with the megabyte limit; UploadFile passes 2, matching its 2 &lt;&lt; 20 byte
        /// check.
        /// </summary>
        private const string UploadFileTooLargeMsg = "Too large file size. Could not be greater than {0} Mbytes";
        private const string UploadMethod = "Upload";
        /// <summary>
        /// Accepts one or more dot-separated identifiers made of letters, digits, underscore or $,
        /// none starting with a digit: "cb" and "jQuery1_2.done" match, while "1cb", "a..b" and
        /// "a.b()" do not.
        /// </summary>
        private static readonly Regex CallbackNameRegex = new Regex(@"^[A-Za-z_$][\w$]*(\.[A-Za-z_$][\w$]*)*$");
        private readonly RouteData _routeData;
        private readonly IGroupdocsAssemblyService _groupdocsAssemblyService;

        private readonly string _tempPath;

        /// <summary>
        /// Both fields are set once per instance; because IsReusable is true, the handlers keep all
        /// per-request data in locals rather than fields.
        /// </summary>
        public ServiceHttpHandler()
        {
            this._tempPath = WidgetFactory.GetCachedFilesTempPath();
            // Resolved from the StructureMap container when the handler is created, not on each
            // request.
            this._groupdocsAssemblyService = ObjectFactory.GetInstance<IGroupdocsAssemblyService>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the temp path and service are set before the
        /// route data is stored.
        /// </summary>
        public ServiceHttpHandler(RouteData routeData) : this()
        {
            this._routeData = routeData;
        }

        private static bool IsLicensed
        {
            get
            {
                return Viewer.IsLicensed;
            }
        }

        /// <summary>
        /// Returning true lets ASP.NET keep this instance for later requests, which then share the
        /// readonly fields set at construction.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            try
            {
                // The method name is the last path segment, e.g. ".../service/GetDocumentFields"
                // gives "GetDocumentFields"; the switch compares it exactly, case included.
                string method = Path.GetFileName(context.Request.Path);

                switch (method)
                {
                    case AssemblyConstants.GetDocumentFields:
                        this.GetDocumentFields(context);
                        break;
                    case AssemblyConstants.AddQuestionnaire:
                        this.AddQuestionnaire(context);
                        break;
                    // CreateQuestionnaire is handled exactly like AddQuestionnaire.
                    case AssemblyConstants.CreateQuestionnaire:
                        this.AddQuestionnaire(context);
                        break;
                    case AssemblyConstants.GetQuestionnaireFields:
                        this.GetQuestionnaireCollectorMerge(context);
                        break;
                    case AssemblyConstants.MergeQuestionnaire:
                        this.MergeQuestionnaire(context);
                        break;
                    case AssemblyConstants.GetUploadFileUrl:
                        this.GetUploadFileUrl(context);
                        break;
                    case AssemblyConstants.UploadFile:
                        this.UploadFile(context);
                        break;
                    case AssemblyConstants.ViewDocument:
                        // These three endpoints are delegated to separate handlers that write
                        // their own response.
                        var viewDocumentHandler = new AssemblyViewDocumentHandler();
                        viewDocumentHandler.ProcessRequest(context);
                        break;
                    case AssemblyConstants.GetImageUrls:
                        var getImageUrlsHandler = new AssemblyGetImageUrlsHandler();
                        getImageUrlsHandler.ProcessRequest(context);
                        break;
                    case AssemblyConstants.GetDocumentPage:
                        // Falls back to AssemblyConstants.Product when no preview temp path is
                        // configured.
                        var tempPath = WidgetFactory.GetPreviewTempPath() ?? AssemblyConstants.Product;
                        var getDocumentPageImageHandler = new GetDocumentPageImageHandler(tempPath);
                        getDocumentPageImageHandler.ProcessRequest(context);
                        break;
                    case AssemblyConstants.GetTemplateEditorFields:
                        this.GetTemplateEditorFields(context);
                        break;
                    case AssemblyConstants.SaveTemplate:
                        this.SaveTemplate(context);
                        break;
                    default:
                        // Clear discards anything already buffered so only the 404 text is sent.
                        context.Response.Clear();
                        context.Response.StatusCode = 404;
                        context.Response.StatusDescription = AssemblyConstants.Error404Html;
                        context.Response.Write(AssemblyConstants.Error404Html);
                        context.Response.Flush();
                        break;
                }
            }
            catch (Exception ex)
            {
                // The boolean lets the client tell a trial-quota failure apart from other errors
                // without parsing the message.
                var exception = new
                {
                    type = "exception",
                    message = ex.Message,
                    isTrialQuottaExceededException = ex is TrialQuottaExceededException
                };
                var serializer = new JavaScriptSerializer();
                var isJsonP = context.Request.HttpMethod == "GET";
                context.Response.StatusCode = 500;
                context.Response.ContentType = "application/json; charset=UTF-8";
                context.Response.ContentEncoding = System.Text.Encoding.UTF8;
                var exceptionString = serializer.Serialize(exception);
                string callback = context.Request.Params["callback"];
                // A GET error is wrapped as "callback(json);" only for a valid callback name; an
                // invalid one is written as bare JSON instead, so the ArgumentException from
                // GetCallback in WriteContext still reaches the client as a 500 body rather than
                // throwing again here.
                context.Response.Write(isJsonP && IsCallbackName(callback) ? String.Format("{0}({1});", callback, exceptionString) : exceptionString);
            }

        }

        /// <summary>
        /// Resolves a client-supplied name against this handler's cached-files temp folder; the
        /// static overload enforces containment.
        /// </summary>
        private string GetTempFilePath(string relativePath)
        {
            return GetTempFilePath(this._tempPath, relativePath);
        }

        /// <summary>
        /// Throws ArgumentException unless relativePath, after resolving "..", lands inside
        /// tempPath (null or empty tempPath means the current directory). The returned value is
        /// tempPath combined with relativePath as given, not the normalized path: with "C:\temp",
        /// "a\b.docx" returns "C:\temp\a\b.docx", while "..\x.docx" resolves to "C:\x.docx" and is
        /// refused.
        /// </summary>
        internal static string GetTempFilePath(string tempPath, string relativePath)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(tempPath) ? "." : tempPath);
            string fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            // The trailing separator keeps a sibling such as "C:\temp2\f" from passing the prefix
            // test for "C:\temp".
            string basePrefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? basePath
                : basePath + Path.DirectorySeparatorChar;

            // Ordinal and case-insensitive, so "C:\TEMP\f" counts as inside "C:\temp"; a rooted
            // relativePath replaces the base in Path.Combine and is refused unless it still lies
            // under the base.
            if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file path.");
            }

            return Path.Combine(tempPath, relativePath);
        }

        /// <summary>
        /// True for a JSONP callback that is a script name such as "cb" or "jQuery1_2.done", or none at all.
        /// </summary>
        private static bool IsCallbackName(string callback)
        {
            return string.IsNullOrEmpty(callback) || CallbackNameRegex.IsMatch(callback);
        }

        /// <summary>
        /// The request's JSONP callback; one that is not a script name is refused.
        /// </summary>
        internal static string GetCallback(HttpContext context)
        {
            string callback = context.Request.Params["callback"];
            if (!IsCallbackName(callback))
            {
                throw new ArgumentException("Invalid callback.");
            }

            return callback;
        }

        /// <summary>
        /// Serializes with Json.NET, camelCase property names and indented output. For JSONP the
        /// body becomes "callback(json);", and an invalid callback name makes GetCallback throw,
        /// which ProcessRequest reports as a 500 error; a null or empty callback passes, giving
        /// "(json);".
        /// </summary>
        private static void WriteContext(HttpContext context, bool isJsonP, dynamic data)
        {
            var jsonString = JsonConvert.SerializeObject(data, Formatting.Indented, new JsonSerializerSettings()
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            });

            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentEncoding = System.Text.Encoding.UTF8;

            if (isJsonP)
            {
                context.Response.Write(
                    String.Format("{0}({1});", GetCallback(context), jsonString));
            }
            else
            {
                context.Response.Write(jsonString);
            }
        }


        /// <summary>
        /// Expects {"guid": "..."} naming a file under the temp folder and answers {type: "done",
        /// fields} with the service's template fields. A missing, empty or whitespace guid throws
        /// "Post data error.", reported by ProcessRequest as a 500 error.
        /// </summary>
        private void GetDocumentFields(HttpContext context)
        {
            var serializer = new JavaScriptSerializer();

            var isJsonP = context.Request.HttpMethod == "GET";
            // GET carries the JSON payload in the "data" parameter so it can be requested as
            // JSONP; other methods send it as the request body.
            string postDataString = isJsonP ? context.Request.Params["data"] : new StreamReader(context.Request.InputStream).ReadToEnd();
            var postData = serializer.Deserialize<Dictionary<string, object>>(postDataString);

            string postedDocumentGuid = null;

            if (postData.ContainsKey("guid"))
            {
                postedDocumentGuid = (string)postData["guid"];
            }

            if (string.IsNullOrWhiteSpace(postedDocumentGuid))
            {
                throw new Exception("Post data error.");
            }

            string filePath = this.GetTempFilePath(postedDocumentGuid);

            var tfs = this._groupdocsAssemblyService.GetTemplatesFields(filePath);

            var responce = new
            {
                type = "done",
                fields = tfs
            };

            WriteContext(context, isJsonP, responce);
        }


        /// <summary>
        /// Builds QuestionnaireSaveOptions from the payload and writes the service result. Only the
        /// first mergeList entry is used; an absent or empty mergeList leaves the list empty, so
        /// the index at the end throws and ProcessRequest returns a 500 error. Absent optional keys
        /// stay null, and status stays Undefined.
        /// </summary>
        private void AddQuestionnaire(HttpContext context)
        {
            var serializer = new JavaScriptSerializer();
            var isJsonP = context.Request.HttpMethod == "GET";

            string postDataString = isJsonP ? context.Request.Params["data"] : new StreamReader(context.Request.InputStream).ReadToEnd();
            var postData = serializer.Deserialize<Dictionary<string, object>>(postDataString);

            var mergeItemsGuids = new List<string>();

            if (postData.ContainsKey("mergeList"))
            {
                // JavaScriptSerializer turns JSON arrays into ArrayList; each entry is kept as its
                // ToString text.
                foreach (var mergeItemGuid in (System.Collections.ArrayList)postData["mergeList"])
                {
                    mergeItemsGuids.Add(mergeItemGuid.ToString());
                }
            }

            string name = null;
            if (postData.ContainsKey("questionnaireName"))
            {
                name = (string)postData["questionnaireName"];
            }

            string outDocument = null;
            if (postData.ContainsKey("outDocument"))
            {
                outDocument = (string)postData["outDocument"];
            }

            string outFolder = null;
            if (postData.ContainsKey("outFolder"))
            {
                outFolder = (string)postData["outFolder"];
            }

            QuestionnaireStatus status = QuestionnaireStatus.Undefined;
            if (postData.ContainsKey("status"))
            {
                // The status is parsed as an int and narrowed to byte before the enum cast, e.g.
                // "2" or 2 becomes (QuestionnaireStatus)2.
                status = (QuestionnaireStatus)(byte)int.Parse(postData["status"].ToString());
            }

            QuestionnairePageInfo[] pages = null;
            if (postData.ContainsKey("pages"))
            {
                try
                {
                    // Re-serializes the already parsed pages so Json.NET can bind them to
                    // QuestionnairePageInfo; any binding failure is wrapped as "Cannot create
                    // pages!".
                    string pagesStr = serializer.Serialize(postData["pages"]);
                    pages = JsonConvert.DeserializeObject<QuestionnairePageInfo[]>(pagesStr);
                }
                catch (Exception ex)
                {
                    throw new Exception("Cannot create pages!", ex);
                }
            }

            // A name without an extension gets ".docx": "report" becomes "report.docx", while
            // "report.doc" is kept.
            string outputDocument = string.IsNullOrEmpty(Path.GetExtension(outDocument)) ? outDocument + ".docx" : outDocument;
            var outputPath = this.GetTempFilePath(outputDocument);

            var opts = new QuestionnaireSaveOptions(mergeItemsGuids[0], outputPath, name, outFolder, pages, status);
            var rslt = this._groupdocsAssemblyService.CreateQuestionnaire(opts);

            WriteContext(context, isJsonP, rslt);
        }

        /// <summary>
        /// Returns QuestionnaireMergeInfo from the stored questionnaire when questionnaireId parses
        /// as a long, otherwise from the XML file named by guid. If both are sent, the id wins; if
        /// neither, ArgumentException is thrown.
        /// </summary>
        private void GetQuestionnaireCollectorMerge(HttpContext context)
        {
            var serializer = new JavaScriptSerializer();
            var isJsonP = context.Request.HttpMethod == "GET";
            string postDataString = isJsonP ? context.Request.Params["data"] : new StreamReader(context.Request.InputStream).ReadToEnd();
            var postData = serializer.Deserialize<Dictionary<string, object>>(postDataString);

            string postedFileGuid = null;

            if (postData.ContainsKey("guid"))
            {
                postedFileGuid = (string)postData["guid"];
            }

            long qId;
            long? questionnaireId = null;
            // The id is read through a string cast, so it arrives as a JSON string such as "42"; a
            // string that does not parse is ignored and the guid is used.
            if (postData.ContainsKey("questionnaireId") && long.TryParse((string)postData["questionnaireId"], out qId))
            {
                questionnaireId = qId;
            }

            if (string.IsNullOrWhiteSpace(postedFileGuid) && !questionnaireId.HasValue)
            {
                throw new ArgumentException("postDataError");
            }

            QuestionnaireMergeInfo result;

            if (questionnaireId.HasValue)
            {
                result = this._groupdocsAssemblyService.GetQuestionnaire(questionnaireId.Value);
            }
            else
            {
                string filePath = this.GetTempFilePath(postedFileGuid);
                result = this._groupdocsAssemblyService.GetQuestionnaireFromXml(filePath);
            }
            WriteContext(context, isJsonP, result);
        }


        /// <summary>
        /// Merges the posted datasource values and images into the source file, writes the result
        /// under the temp folder and answers with a download URL. Both names pass through
        /// GetTempFilePath before the merge, so either one escaping the temp folder aborts the
        /// request.
        /// </summary>
        private void MergeQuestionnaire(HttpContext context)
        {
            var serializer = new JavaScriptSerializer();
            var isJsonP = context.Request.HttpMethod == "GET";
            string postDataString = isJsonP ? context.Request.Params["data"] : new StreamReader(context.Request.InputStream).ReadToEnd();
            var postData = serializer.Deserialize<Dictionary<string, object>>(postDataString);

            string sourceFile = null;
            string outputFile = null;
            DatasourceField[] datasources = null;
            PostedImage[] postedImages = null;

            if (postData.ContainsKey("sourceGuid"))
            {
                sourceFile = (string)postData["sourceGuid"];
            }

            if (postData.ContainsKey("outputFilename"))
            {
                outputFile = (string)postData["outputFilename"];
            }

            if (postData.ContainsKey("datasourceItems"))
            {
                try
                {
                    var datasourceItemsStr = serializer.Serialize(postData["datasourceItems"]);
                    // Same round-trip as for pages in AddQuestionnaire; when the key is absent,
                    // null is passed on.
                    datasources = JsonConvert.DeserializeObject<DatasourceField[]>(datasourceItemsStr);
                }
                catch (Exception ex)
                {
                    throw new Exception("Datasource items deserialization failed.", ex);
                }
            }

            if (postData.ContainsKey("postedImages"))
            {
                try
                {
                    var postedImagesStr = serializer.Serialize(postData["postedImages"]);
                    postedImages = JsonConvert.DeserializeObject<PostedImage[]>(postedImagesStr);
                }
                catch (Exception ex)
                {
                    throw new Exception("PostedImages items deserialization failed.", ex);
                }
            }

            string sourceMergePath = this.GetTempFilePath(sourceFile);
            var resultFilePath = this.GetTempFilePath(outputFile);

            var opts = new QuestionnaireMergeOptions(sourceMergePath, resultFilePath, datasources, postedImages);
            this._groupdocsAssemblyService.MergeQuestionnaire(opts);

            // Makes the temp folder app-relative by removing the physical application root:
            // "C:\site\" and "C:\site\Temp" give "Temp", so "~/Temp/out.docx" becomes e.g.
            // "/app/Temp/out.docx".
            var viewAppRelativePath = this._tempPath.Replace(context.Request.PhysicalApplicationPath, string.Empty);
            var path = VirtualPathUtility.ToAbsolute("~/" + viewAppRelativePath + "/" + outputFile);

            var responce = new
            {
                type = "done",
                url = new
                {
                    download = path
                }
            };
            WriteContext(context, isJsonP, responce);
        }

        /// <summary>
        /// Writes a plain-text URL built from the root host, application path and the "Upload"
        /// method name, neither JSON nor JSONP.
        /// </summary>
        private void GetUploadFileUrl(HttpContext context)
        {
            var urlUpload = String.Format("http://{0}{1}{2}",
                                WidgetFactory.GetRootHost(),
                                WidgetFactory.GetApplicationPath(),
                                UploadMethod);

            context.Response.Write(urlUpload);
        }

        /// <summary>
        /// Accepts exactly one posted file whose content type contains "image/", saves it under the
        /// temp folder's DocumentCache subfolder and writes a JSON result with its public path and
        /// content type. Validation and storage failures, and a post rejected by ASP.NET as too
        /// large, become the result's message instead of an error response; other exceptions
        /// propagate to ProcessRequest.
        /// </summary>
        private void UploadFile(HttpContext context)
        {
            var uploadResult = new FileUploadResult();

            // Get the data
            try
            {
                if (context.Request.Files.Count == 0)
                {
                    throw new InvalidDataException("INVALID UPLOADED DATA");
                }
                if (context.Request.Files.Count > 1)
                {
                    throw new InvalidDataException("TOO MANY UPLOADED DATA");
                }

                HttpPostedFile uploadFile = context.Request.Files[0];

                // check content
                if (!(uploadFile.ContentType.ToLower().Contains("image/")))
                {
                    throw new InvalidDataException("PICTURE_EXTENSION_ERROR");
                }

                // 2 << 20 is 2,097,152 bytes: a file of exactly that size is accepted, one byte
                // more is refused.
                if (uploadFile.ContentLength > 2 << 20)
                {
                    throw new InvalidDataException(String.Format(UploadFileTooLargeMsg, 2));
                }

                // Generate the name for uploaded file
                string generatedFileName = String.Format("{0}", Guid.NewGuid());

                // Set for save to the folder DocumentCache
                string uploadPath = Path.Combine(this._tempPath, "DocumentCache");
                string fileType = uploadFile.ContentType;

                //Check if the dir exist and create it if that`s not
                if (!Directory.Exists(uploadPath))
                {
                    try
                    {
                        Directory.CreateDirectory(uploadPath);
                    }
                    catch (Exception)
                    {
                        throw new InvalidDataException("FOLDER_NOT_CREATED_ERROR");
                    }
                }

                // The stored name is a fresh GUID with no extension, so the client's file name is
                // never used and uploads do not collide.
                string saveFilePath = Path.Combine(uploadPath, generatedFileName);
                try
                {
                    uploadFile.SaveAs(saveFilePath);
                }
                catch
                {
                    throw new InvalidDataException("FOLDER_NOT_CREATED_ERROR");
                }

                // The public path drops the physical application root and any "wwwroot\" segment,
                // giving e.g. "/Temp/DocumentCache/<guid>".
                string fileTempCachedPath = this._tempPath.Replace(context.Request.PhysicalApplicationPath, string.Empty);
                fileTempCachedPath = fileTempCachedPath.Replace(@"wwwroot\", string.Empty);


                // Generate result object (has success or error)
                uploadResult.SetResults(string.Format(@"/{0}/DocumentCache/{1}", fileTempCachedPath, generatedFileName));
                uploadResult.SetType(fileType);
            }
            catch (InvalidDataException ex)
            {
                uploadResult.SetMessage(ex.Message);
            }
            catch (HttpException ex)
            {
                // ASP.NET raises RuntimeErrorPostTooLarge when the request exceeds its configured
                // limit, which can surface when Request.Files is read; that case gets the same 2
                // MB message and any other HttpException is rethrown.
                var errorCode = ex.WebEventCode;
                if (errorCode == WebEventCodes.RuntimeErrorPostTooLarge)
                {
                    uploadResult.SetMessage(String.Format(UploadFileTooLargeMsg, 2));
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Transform the image result string to json string
            context.Response.Write(GetImageResultInfo(uploadResult));
        }

        /// <summary>
        /// Get json info about image after server processing
        /// </summary>
        /// <param name="result">Upload image info</param>
        /// <returns>Json info</returns>
        private string GetImageResultInfo(FileUploadResult result)
        {
            // Uses Json.NET's default settings, so the names stay lowercase as written; this is
            // UploadFile's only output, never wrapped for JSONP.
            var serializer = new JsonSerializer();
            using (var sr = new StringWriter())
            {
                var resultObject = new
                {
                    result = result.GetResult(),
                    type = result.GetType(),
                    message = result.GetMessage()
                };

                serializer.Serialize(sr, resultObject);
                return sr.ToString();
            }
        }

        /// <summary>
        /// Same flow as GetDocumentFields, but the file is named by "inputPath" and the service
        /// returns template editor fields.
        /// </summary>
        private void GetTemplateEditorFields(HttpContext context)
        {
            var serializer = new JavaScriptSerializer();

            var isJsonP = context.Request.HttpMethod == "GET";
            string postDataString = isJsonP ? context.Request.Params["data"] : new StreamReader(context.Request.InputStream).ReadToEnd();
            var postData = serializer.Deserialize<Dictionary<string, object>>(postDataString);

            string postedInputPath = null;

            if (postData.ContainsKey("inputPath"))
            {
                postedInputPath = (string)postData["inputPath"];
            }

            if (string.IsNullOrWhiteSpace(postedInputPath))
            {
                throw new Exception("Post data error.");
            }

            string filePath = this.GetTempFilePath(postedInputPath);

            var tfs = this._groupdocsAssemblyService.GetTemplateEditorFields(filePath);

            var responce = new
            {
                type = "done",
                fields = tfs
            };

            WriteContext(context, isJsonP, responce);
        }

        /// <summary>
        /// Saves the posted editor fields into the template named by inputPath and writes what the
        /// service returns. A missing or whitespace outputPath writes back to inputPath. A missing
        /// inputPath reaches GetTempFilePath as null, where Path.Combine throws.
        /// </summary>
        private void SaveTemplate(HttpContext context)
        {
            var serializer = new JavaScriptSerializer();
            var isJsonP = context.Request.HttpMethod == "GET";
            string postDataString = isJsonP ? context.Request.Params["data"] : new StreamReader(context.Request.InputStream).ReadToEnd();
            var postData = serializer.Deserialize<Dictionary<string, object>>(postDataString);

            string postedInputPath = null;
            string postedOutputPath = null;
            TemplateEditorField[] fields = null;

            if (postData.ContainsKey("inputPath"))
            {
                postedInputPath = (string)postData["inputPath"];
            }

            if (postData.ContainsKey("outputPath"))
            {
                postedOutputPath = (string)postData["outputPath"];
            }

            if (postData.ContainsKey("fields"))
            {
                try
                {
                    var fieldsStr = serializer.Serialize(postData["fields"]);
                    // Same round-trip as in AddQuestionnaire; when the key is absent, null fields
                    // are passed on.
                    fields = JsonConvert.DeserializeObject<TemplateEditorField[]>(fieldsStr);
                }
                catch (Exception ex)
                {
                    throw new Exception("Fields items deserialization failed.", ex);
                }
            }

            string templatePath = this.GetTempFilePath(postedInputPath);
            string outputPath = this.GetTempFilePath(!string.IsNullOrWhiteSpace(postedOutputPath) ? postedOutputPath : postedInputPath);

            var opts = new TemplateSaveOptions(templatePath, outputPath, fields);

            var tfsArr = this._groupdocsAssemblyService.SaveTemplate(opts);

            WriteContext(context, isJsonP, tfsArr);
        }
    }
}
