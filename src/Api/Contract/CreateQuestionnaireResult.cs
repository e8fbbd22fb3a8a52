using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
  /// <summary>
  /// Questionnaire creation outcome. Each DataMember and XmlElement pair must share one name, or
  /// JSON and XML clients see different fields.
  /// </summary>
  [DataContract]
  public class CreateQuestionnaireResult : Result
  {
    //Create questionnaire integer identifier
    [XmlElement("questionnaire_id")]
    [DataMember(Name = "questionnaire_id")]
    public decimal QuestionnaireId { get; set; }
    //Create questionnaire result questionnaire guid
    [DataMember(Name = "questionnaire_guid")]
    [XmlElement("questionnaire_guid")]
    public string QuestionnaireGuid { get; set; }
    //Create questionnaire result adjusted name
    [DataMember(Name = "adjusted_name")]
    [XmlElement("adjusted_name")]
    public string AdjustedName { get; set; }
  }
}
