/*
 * Describes one questionnaire question as QuestionnairePageInfo holds it. It carries the text and
 * flags shown to a user, its answer choices and conditions, limits on the answer, and an optional
 * position and size. QuestionTypeExtensions.IsMultipleChoice reads its Type to tell choice
 * questions from the others.
 */
using System;
using System.Runtime.Serialization;
using Groupdocs.Api.Contract.Data;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "question")]
    public class QuestionInfo
    {

        [DataMember(Name = "field")]
        [XmlElement("field")]
        public string Field { get; set; }

        [XmlElement("text")]
        [DataMember(Name = "text")]
        public string Text { get; set; }

        [XmlElement("def_answer")]
        [DataMember(Name = "def_answer")]
        public string DefAnswer { get; set; }

        [XmlElement("required")]
        [DataMember(Name = "required")]
        public bool IsRequred { get; set; }

        [DataMember(Name = "disabled")]
        [XmlElement("disabled")]
        public bool IsDisabled { get; set; }

        [DataMember(Name = "type")]
        [XmlElement("type")]
        public QuestionType Type { get; set; }

        /// <summary>
        /// In XML each answer is an answer element inside answers, while the data contract puts the
        /// whole array under the answers key.
        /// </summary>
        [XmlArrayItem("answer")]
        [DataMember(Name = "answers")]
        [XmlArray("answers")]
        public AnswerInfo[] Answers { get; set; }

        [DataMember(Name = "conditions")]
        [XmlArray("conditions")]
        [XmlArrayItem("condition")]
        public ConditionInfo[] Conditions { get; set; }

        [XmlArray("acceptableValues")]
        [XmlArrayItem("value")]
        [DataMember(Name = "acceptableValues")]
        public string[] AcceptableValues { get; set; }

        /// <summary>
        /// Holds 0 when the length is not supplied.
        /// </summary>
        [DataMember(Name = "max_length")]
        [XmlElement("max_length")]
        public int MaxLength { get; set; }

        /// <summary>
        /// Rect and Dimension are nullable value types, so an absent position or size stays null
        /// instead of becoming a zeroed value.
        /// </summary>
        [XmlElement("rect")]
        [DataMember(Name = "rect")]
        public Rectangle? Rect { get; set; }

        [DataMember(Name = "regionName")]
        [XmlElement("regionName")]
        public string RegionName { get; set; }

        [DataMember(Name = "hint")]
        [XmlElement("hint")]
        public string Hint { get; set; }

        [XmlElement("dimension")]
        [DataMember(Name = "dimension")]
        public Dimension? Dimension { get; set; }
    }
}
