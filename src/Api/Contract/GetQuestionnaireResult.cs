/*
 * Result holding a single questionnaire as a QuestionnaireInfo, written under the questionnaire
 * element for both serializers.
 */
using Groupdocs.Api.Contract;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetQuestionnaireResult : Result
	{
		[DataMember(Name = "questionnaire")]
		[XmlElement("questionnaire")]
		public QuestionnaireInfo Questionnaire { get; set; }
	}
}
