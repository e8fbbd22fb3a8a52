/*
 * One questionnaire page, holding a byte page number (0 to 255), a title and its questions. In XML
 * each question is a question element inside questions.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class QuestionnairePageInfo
    {

        [XmlElement("number")]
        [DataMember(Name = "number")]
        public Byte Number { get; set; }

        [XmlElement("title")]
        [DataMember(Name = "title")]
        public String Title { get; set; }

        [XmlArrayItem("question")]
        [DataMember(Name = "questions")]
        [XmlArray("questions")]
        public QuestionInfo[] Questions { get; set; }
    }
}
