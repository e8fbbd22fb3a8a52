/*
 * Stores a data source's id, optional questionnaire id, description and fields. Code works with
 * its two timestamps as DateTime values, while serializers see them as millisecond counts.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class Datasource
    {
        [XmlElement("id")]
        [DataMember(Name = "id")]
        public decimal Id { get; set; }
        [XmlElement("questionnaire_id")]
        [DataMember(Name = "questionnaire_id")]
        public decimal? QuestionnaireId { get; set; }
        [XmlElement("descr")]
        [DataMember(Name = "descr")]
        public string Description { get; set; }
        [DataMember(Name = "fields")]
        [XmlElement("fields")]
        public DatasourceField[] Fields { get; set; }
        /// <summary>
        /// Milliseconds between CreatedOn and DateTimeConstants.Epoch, truncated by the long cast.
        /// For example, a CreatedOn 1.5 seconds after Epoch gives 1500, and setting 1500 moves
        /// CreatedOn back to that instant; times before Epoch give negative counts.
        /// </summary>
        [DataMember(Name = "created_on")]
        [XmlElement("created_on")]
        public long CreatedOnJS
        {
            get
            {
                return (long)(this.CreatedOn - DateTimeConstants.Epoch).TotalMilliseconds;
            }
            set
            {
                this.CreatedOn = DateTimeConstants.Epoch.AddMilliseconds(value);
            }
        }
        /// <summary>
        /// Same conversion as CreatedOnJS, applied to ModifiedOn.
        /// </summary>
        [XmlElement("modified_on")]
        [DataMember(Name = "modified_on")]
        public long ModifiedOnJS
        {
            get
            {
                return (long)(this.ModifiedOn - DateTimeConstants.Epoch).TotalMilliseconds;
            }
            set
            {
                this.ModifiedOn = DateTimeConstants.Epoch.AddMilliseconds(value);
            }
        }
        /// <summary>
        /// These are not DataMembers, so data-contract output carries the times only through the
        /// millisecond properties above.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
    }
}
