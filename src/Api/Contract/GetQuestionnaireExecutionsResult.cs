/*
 * Result listing executions for one questionnaire, identified only by guid.
 */
using Groupdocs.Api.Contract;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetQuestionnaireExecutionsResult : Result
	{
		[DataMember(Name = "questionnaire_guid")]
		[XmlElement("questionnaire_guid")]
		public string QuestionnaireGuid { get; set; }

		/// <summary>
		/// In XML each item becomes an execution element inside a single executions wrapper.
		/// </summary>
		[DataMember(Name = "executions")]
		[XmlArray("executions")]
		[XmlArrayItem("execution")]
		public QuestionnaireExecutionInfo[] Executions { get; set; }
	}
}
