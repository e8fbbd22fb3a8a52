using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
  /// <summary>
  /// Create questionnaire complete response wrapper with result data data contract
  /// </summary>
  [XmlRoot("createquestionnaire_response", Namespace = "")]
  [DataContract(Name = "createquestionnaire_response")]
  public class CreateQuestionnaireResponse : Response<CreateQuestionnaireResult>
  {
  }
}
