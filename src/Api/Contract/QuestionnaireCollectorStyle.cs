/*
 * Holds font styling for a collector's title, question titles and base text, keyed by a collector
 * id. Each QuestionnaireCollectorStyleFont turns its set values into one CSS rule for a selector
 * the caller gives, with every declaration marked !important.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "collectorStyle")]
    public class QuestionnaireCollectorStyle
    {
        /// <summary>
        /// Creates all three fonts up front, so a new style can call GetCssStyle on any of them
        /// without a null check. CollectorId stays null.
        /// </summary>
        public QuestionnaireCollectorStyle()
        {
            this.BaseFont = new QuestionnaireCollectorStyleFont();
            this.Title = new QuestionnaireCollectorStyleFont();
            this.Question = new QuestionnaireCollectorStyleFont();
        }

        [XmlElement("collectorId")]
        [DataMember(Name = "collectorId")]
        public string CollectorId { get; set; }

        [DataMember(Name = "title")]
        [XmlElement("title")]
        public QuestionnaireCollectorStyleFont Title { get; set; }

        [XmlElement("questionTitle")]
        [DataMember(Name = "questionTitle")]
        public QuestionnaireCollectorStyleFont Question { get; set; }

        [DataMember(Name = "baseFont")]
        [XmlElement("baseFont")]
        public QuestionnaireCollectorStyleFont BaseFont { get; set; }
    }

    public class QuestionnaireCollectorStyleFont
    {
        public QuestionnaireCollectorStyleFont() { }

        [XmlElement("fontFamily")]
        [DataMember(Name = "fontFamily")]
        public string FontFamily { get; set; }

        [DataMember(Name = "fontSize")]
        [XmlElement("fontSize")]
        public int? FontSize { get; set; }

        [DataMember(Name = "color")]
        [XmlElement("color")]
        public string FontColor { get; set; }

        [XmlElement("isBold")]
        [DataMember(Name = "isBold")]
        public bool IsFontBold { get; set; }

        [XmlElement("isItalic")]
        [DataMember(Name = "isItalic")]
        public bool IsFontItalic { get; set; }

        /// <summary>
        /// Appends the set declarations in a fixed order: family, color, size, bold, italic. For
        /// example, Arial, ff0000, 12 and bold give "sel {font-family:Arial !important;color:
        /// #ff0000 !important;font-size:12px !important;font-weight: bold !important;}".
        /// </summary>
        public string GetCssStyle(string targetElementSelector)
        {
            // Starts as null and += treats null as empty, so with nothing set the result is just
            // the selector followed by empty braces.
            string stylesString = null;
            if (!string.IsNullOrEmpty(this.FontFamily))
                stylesString = string.Format("font-family:{0} !important;", FontFamily);
            if (!string.IsNullOrEmpty(this.FontColor))
                stylesString += string.Format("color: #{0} !important;", FontColor.Replace("#", string.Empty));
            if (this.FontSize != null)
                stylesString += string.Format("font-size:{0}px !important;", FontSize.Value);

            if (this.IsFontBold)
                stylesString += string.Format("font-weight: bold !important;");
            if (this.IsFontItalic)
                stylesString += string.Format("font-style: italic !important;");

            return string.Format("{0} {{{1}}}", targetElementSelector, stylesString);
        }
    }
}
