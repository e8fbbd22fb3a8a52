/*
 * Result listing the template editor fields of one document.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetQuestionnaireTemplateResult : Result
	{
		/// <summary>
		/// Carried as a camelCase string, unlike the decimal document_id in
		/// GetQuestionnaireDocumentResult, so the value passes through unparsed.
		/// </summary>
		[DataMember(Name = "documentId")]
		[XmlElement("documentId")]
		public string DocumentId { get; set; }

		/// <summary>
		/// Template editor fields collection.
		/// </summary>
		[DataMember(Name = "templateEditorFields")]
		[XmlArray("templateEditorFields")]
		[XmlArrayItem("field")]
		public TemplateEditorField[] TemplateEditorFields { get; set; }
	}
}
