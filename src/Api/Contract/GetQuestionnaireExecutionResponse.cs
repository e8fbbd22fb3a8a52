/*
 * Wraps a single questionnaire execution result under the getqexec_response root, the same name
 * the plural executions response uses.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "getqexec_response", Namespace = "")]
	[DataContract(Name = "getqexec_response")]
	public class GetQuestionnaireExecutionResponse : Response<GetQuestionnaireExecutionResult>
	{
	}
}
