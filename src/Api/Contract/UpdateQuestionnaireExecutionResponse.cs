using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Response from the update questionnaire execution request
    /// </summary>
    [DataContract(Name = "updqexec_response")]
    [XmlRoot("updqexec_response", Namespace = "")]
    public class UpdateQuestionnaireExecutionResponse : Response<UpdateQuestionnaireExecutionResult>
    {
    }
}
