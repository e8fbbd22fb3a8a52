using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Response from the update questionnaire collector request
    /// </summary>
    [DataContract(Name = "updcollector_response")]
    [XmlRoot("updcollector_response", Namespace = "")]
    public class UpdateQuestionnaireCollectorResponse : Response<UpdateQuestionnaireCollectorResult>
    {
    }
}
