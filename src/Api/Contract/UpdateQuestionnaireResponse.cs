using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Response from the update questionnaire request
    /// </summary>
    [XmlRoot("updatequestionnaire_response", Namespace = "")]
    [DataContract(Name = "updatequestionnaire_response")]
    public class UpdateQuestionnaireResponse : Response<UpdateQuestionnaireResult>
    {
    }
}
