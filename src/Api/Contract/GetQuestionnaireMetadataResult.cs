/*
 * Result holding a questionnaire's metadata as a QuestionnaireMetadata rather than the
 * QuestionnaireInfo that other questionnaire results carry.
 */
using Groupdocs.Api.Contract;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetQuestionnaireMetadataResult : Result
	{
		[DataMember(Name = "questionnaire")]
		[XmlElement("questionnaire")]
		public QuestionnaireMetadata Questionnaire { get; set; }
	}
}
