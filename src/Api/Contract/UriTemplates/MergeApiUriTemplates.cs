namespace Groupdocs.Api.Contract.UriTemplates
{
    /// <summary> URI templates for Data Merge API.</summary>
    public static class MergeApiUriTemplates
    {
        /// <summary> Endpoint address.</summary>
        public const string EndpointAddress = "merge";

        #region Questionnaire GET
        /// <summary> Gets the questionnaire.</summary>
        public const string GetQuestionnaire = "{userId}/questionnaires/{questionnaireId}";

        /// <summary> Gets the questionnaires.</summary>
        public const string GetQuestionnaires = "{userId}/questionnaires" +
                                                                                    "?status={status}" +
                                                                                    "&page_number={pageNumber}" +
                                                                                    "&page_size={pageSize}" +
                                                                                    "&orderBy={orderBy}" +
                                                                                    "&isAscending={isAscending}";

        /// <summary> Gets the questionnaires by name.</summary>
        public const string GetQuestionnairesByName = "{userId}/questionnaires/filter" +
                                                                                            "?name={name}" +
                                                                                            "&status={status}" +
                                                                                            "&page_number={pageNumber}" +
                                                                                            "&page_size={pageSize}" +
                                                                                            "&orderBy={orderBy}" +
                                                                                            "&isAscending={isAscending}";

        /// <summary> Gets the document questionnaires.</summary>
        public const string GetDocumentQuestionnaires = "{userId}/files/{fileId}/questionnaires";

        /// <summary> Gets the data source.</summary>
        public const string GetDataSource = "{userId}/datasources/{datasourceId}?field={fields}";

        /// <summary> Gets the questionnaire by collector.</summary>
        public const string GetQuestionnaireByCollector = "{userId}/questionnaires/collector/{collectorId}";

        /// <summary> Gets the questionnaire document.</summary>
        public const string GetQuestionnaireDocument = "{userId}/questionnaires/{questionnaireId}/document";

        /// <summary> Gets the questionnaire data sources.</summary>
        public const string GetQuestionnaireDataSources = "{userId}/questionnaires/{questionnaireId}/datasources" +
                                                                                                "?include_fields={includeFields}";

        /// <summary> Gets the questionnaire executions.</summary>
        public const string GetQuestionnaireExecutions = "{userId}/questionnaires/{questionnaireId}/executions";

        /// <summary> Gets the questionnaire execution.</summary>
        public const string GetQuestionnaireExecution = "{userId}/questionnaires/executions/{executionId}";

        /// <summary> Gets the questionnaire collectors.</summary>
        public const string GetQuestionnaireCollectors = "{userId}/questionnaires/{questionnaireId}/collectors" +
                                                                                                "?orderBy={orderBy}" +
                                                                                                "&isAsc={isAsc}";

        /// <summary> Gets the questionnaire collector.</summary>
        public const string GetQuestionnaireCollector = "{userId}/questionnaires/collectors/{collectorId}";

        /// <summary> Gets the questionnaire collector executions.</summary>
        public const string GetQuestionnaireCollectorExecutions = "{userId}/questionnaires/collectors/{collectorId}/executions";

        /// <summary> Gets the templates.</summary>
        public const string GetTemplates = "{userId}/templates?orderBy={orderBy}" +
                                                                                    "&isAscending={isAscending}";
        #endregion Questionnaire GET

        #region Document GET
        /// <summary> Gets the questionnaire fields.</summary>
        public const string GetQuestionnaireFields = "{userId}/questionnaires/{questionnaireId}/fields" +
                                                        "?include_geometry={includeGeometry}";
        
        /// <summary> Gets the questionnaire metadata.</summary>
        public const string GetQuestionnaireMetadata = "{userId}/questionnaires/{questionnaireId}/metadata";
        
        /// <summary> Gets the questionnaire collector style.</summary>
        public const string GetQuestionnaireCollectorStyle = "{userId}/questionnaires/collector/{collectorId}/style";
        #endregion Document GET

        #region Questionnaire POST
        /// <summary> Adds the job document data source fields.</summary>
        public const string AddJobDocumentDataSourceFields = "{userId}/jobs/{jobId}/files/{fileId}/datasources";
        
        /// <summary> Adds the job document data source.</summary>
        public const string AddJobDocumentDataSource = "{userId}/jobs/{jobId}/files/{fileId}/datasources/{datasourceId}";
        
        /// <summary> Adds the document questionnaire.</summary>
        public const string AddDocumentQuestionnaire = "{userId}/files/{fileId}/questionnaires/{questionnaireId}";
        #endregion Questionnaire POST

        #region Questionnaire PUT
        /// <summary> Updates the questionnaire.</summary>
        public const string UpdateQuestionnaire = "{userId}/questionnaires/{questionnaireId}";
        
        /// <summary> Updates the questionnaire metadata.</summary>
        public const string UpdateQuestionnaireMetadata = "{userId}/questionnaires/{questionnaireId}/metadata";

        /// <summary> Updates the data source.</summary>
        public const string UpdateDataSource = "{userId}/datasources/{datasourceId}";

        /// <summary> Updates the data source fields.</summary>
        public const string UpdateDataSourceFields = "{userId}/datasources/{datasourceId}/fields";

        /// <summary> Fills the questionnaire.</summary>
        public const string FillQuestionnaire = "{userId}/questionnaires/collectors/{collectorId}/datasources/{datasourceId}?" +
                                                "new_type={targetType}" +
                                                "&email_results={emailResults}" +
                                                "&callback={callbackUrl}";

        /// <summary> Fills the execution.</summary>
        public const string FillExecution = "{userId}/questionnaires/executions/{executionId}/datasources/{datasourceId}?" +
                                            "new_type={targetType}" +
                                            "&email_results={emailResults}" +
                                            "&callback={callbackUrl}";

        /// <summary> Merges the datasource.</summary>
        public const string MergeDatasource = "{userId}/files/{fileId}/datasources/{datasourceId}?" +
                                              "new_type={targetType}" +
                                              "&email_results={emailResults}";

        /// <summary> Merges the datasource fields.</summary>
        public const string MergeDatasourceFields = "{userId}/files/{fileId}/datasources?" +
                                              "new_type={targetType}" +
                                              "&email_results={emailResults}" +
                                              "&assembly_name={assemblyName}";

        /// <summary> Updates the questionnaire execution.</summary>
        public const string UpdateQuestionnaireExecution = "{userId}/questionnaires/executions/{executionId}";

        /// <summary> Updates the questionnaire execution status.</summary>
        public const string UpdateQuestionnaireExecutionStatus = "{userId}/questionnaires/executions/{executionId}/status";

        /// <summary> Updates the questionnaire collector.</summary>
        public const string UpdateQuestionnaireCollector = "{userId}/questionnaires/collectors/{collectorId}";
        #endregion Questionnaire PUT

        #region Document PUT
        /// <summary> Moves the document to templates.</summary>
        public const string MoveToTemplates = "{userId}/files/{*path}";
        
        /// <summary> Updates the questionnaire template fields.</summary>
        public const string UpdateQuestionnaireTemplateFields = "{userId}/files/{fileId}/templates/update";
        #endregion Document PUT
        
        #region Questionnaire CREATE (POST)
        /// <summary> Creates a questionnaire.</summary>
        public const string CreateQuestionnaire = "{userId}/questionnaires";
        
        /// <summary> Creates a questionnaire template.</summary>
        public const string CreateQuestionnaireTemplate = "{userId}/files/{fileId}/templates";

        
        /// <summary> Adds the questionnaire template fields.</summary>
        public const string AddQuestionnaireTemplateFields = "{userId}/files/{fileId}/templates/add";

        /// <summary> Creates the document questionnaire.</summary>
        public const string CreateDocumentQuestionnaire = "{userId}/files/{fileId}/questionnaires";

        /// <summary> Adds the data source.</summary>
        public const string AddDataSource = "{userId}/datasources";

        /// <summary> Adds the execution.</summary>
        public const string AddQuestionnaireExecution = "{userId}/questionnaires/collectors/{collectorId}/executions";
 
        /// <summary> Adds the questionnaire collector.</summary>
        public const string AddQuestionnaireCollector = "{userId}/questionnaires/{questionnaireId}/collectors";
        
        /// <summary> Adds the questionnaire collector style.</summary>
        public const string AddQuestionnaireCollectorStyle = "{userId}/questionnaires/collectors/{collectorId}/decorate";
        #endregion Questionnaire CREATE (POST)

        #region Questionnaire DELETE
        /// <summary> Deletes the questionnaire.</summary>
        public const string DeleteQuestionnaire = "{userId}/questionnaires/{questionnaireId}";

        /// <summary> Deletes the questionnaires list.</summary>
        public const string DeleteQuestionnairesList = "{userId}/questionnaires/list";

        /// <summary> Deletes the document questionnaire.</summary>
        public const string DeleteDocumentQuestionnaire = "{userId}/files/{fileId}/questionnaires/{questionnaireId}";

        /// <summary> Deletes the data source.</summary>
        public const string DeleteDataSource = "{userId}/datasources/{datasourceId}";

        /// <summary> Deletes the data source list.</summary>
        public const string DeleteDataSourceList = "{userId}/datasources/list";

        /// <summary> Deletes the questionnaire collector.</summary>
        public const string DeleteQuestionnaireCollector = "{userId}/questionnaires/collectors/{collectorId}";

        /// <summary> Deletes the questionnaire collector list.</summary>
        public const string DeleteQuestionnaireCollectorList = "{userId}/questionnaires/collectors/list";

        /// <summary> Deletes the questionnaire execution.</summary>
        public const string DeleteQuestionnaireExecution = "{userId}/questionnaires/executions/{executionId}";

        /// <summary> Deletes the questionnaire execution list.</summary>
        public const string DeleteQuestionnaireExecutionList = "{userId}/questionnaires/executions/list";
        #endregion Questionnaire DELETE

        #region Document DELETE
        /// <summary> Deletes the questionnaire template fields.</summary>
        public const string DeleteQuestionnaireTemplateFields = "{userId}/files/{fileId}/templates/delete";
        #endregion Document DELETE
        
        /// <summary>
        /// <para>Builds URI template for BaseUri.</para>
        /// </summary>
        /// <param name="template">
        /// <para>URI template.</para>
        /// </param>
        /// <returns>Returns fully qualified URI template.</returns>
        public static string BuildUriTemplate(string template)
        {
            // Composite format string: {0} gets the endpoint segment, {1} the trimmed template. An
            // index above 1 throws FormatException, and literal braces must be written as {{ or
            // }}.
            string baseUriTemplate = kb.bao(534099390);
            // Leading and trailing slashes are removed, e.g. "/x/" becomes "x"; slashes in between
            // are kept.
            string endpointAddress = kb.bao(534099294).Trim('/');
            // Placeholders inside template are not interpreted by string.Format. Path tokens such
            // as {questionnaireId} and {datasourceId}, query tokens such as {status}, {pageNumber}
            // and {isAscending}, and the catch-all {*path} in MoveToTemplates all come out as
            // written. Trim('/') acts only on the ends of template, so query strings like
            // "?new_type={targetType}&email_results={emailResults}&callback={callbackUrl}" are
            // untouched. A template with a trailing slash loses that slash. A null template throws
            // NullReferenceException before formatting.
            return string.Format(baseUriTemplate, endpointAddress, template.Trim('/'));
        }
    }
}
