/*
 * Result carrying one questionnaire execution alongside a questionnaire, written as questionnaire
 * and execution elements under either serializer.
 */
using Groupdocs.Api.Contract;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetQuestionnaireExecutionResult : Result
	{
		[DataMember(Name = "questionnaire")]
		[XmlElement("questionnaire")]
		public QuestionnaireInfo Questionnaire { get; set; }

		[DataMember(Name = "execution")]
		[XmlElement("execution")]
		public QuestionnaireExecutionInfo Execution { get; set; }
	}
}
