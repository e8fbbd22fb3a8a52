/*
 * Wraps a list of executions under the getqexec_response root, the same name the single-execution
 * response uses.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "getqexec_response", Namespace = "")]
	[DataContract(Name = "getqexec_response")]
	public class GetQuestionnaireExecutionsResponse : Response<GetQuestionnaireExecutionsResult>
	{
	}
}
