/*
 * Result with a questionnaire list plus a total count.
 */
using Groupdocs.Api.Contract;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetQuestionnairesResult : Result
	{
		[DataMember(Name = "questionnaires")]
		[XmlArray("questionnaires")]
		[XmlArrayItem("questionnaire")]
		public QuestionnaireInfo[] Questionnaires { get; set; }
		
		/// <summary>
		/// Set independently of the array, so nothing here makes it equal Questionnaires.Length.
		/// </summary>
		[DataMember(Name = "totalCount")]
		[XmlElement("totalCount")]
		public int TotalCount { get; set; }
	}
}
