/*
 * Result payload pairing a document, given by numeric id and guid, with one questionnaire, each
 * written under one snake_case name for both data-contract and XML serializers.
 */
using Groupdocs.Api.Contract;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetQuestionnaireDocumentResult : Result
	{
		[DataMember(Name = "document_id")]
		[XmlElement("document_id")]
		public decimal DocumentId { get; set; }
        
		[DataMember(Name = "document_guid")]
		[XmlElement("document_guid")]
		public string DocumentGuid { get; set; }
		
		[DataMember(Name = "questionnaire")]
		[XmlElement("questionnaire")]
		public QuestionnaireInfo Questionnaire { get; set; }
	}
}
