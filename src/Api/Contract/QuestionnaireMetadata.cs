/*
 * Summary data for a questionnaire: identity, name, description, status, question counts, folder,
 * email, output and completion settings, and two timestamps. Code uses ModifiedOn and ExpiresOn,
 * which are serialized as ModifiedOnJS and ExpiresOnJS in milliseconds since
 * DateTimeConstants.Epoch. QuestionnaireInfo derives from this class to add the page content.
 */
using System;
using System.Runtime.Serialization;
using Groupdocs.Common;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("questionnaire")]
    [DataContract(Name = "questionnaire")]
    public class QuestionnaireMetadata
    {

        [XmlElement("id")]
        [DataMember(Name = "id")]
        public Decimal Id { get; set; }

        [XmlElement("guid")]
        [DataMember(Name = "guid")]
        public String Guid { get; set; }

        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("descr")]
        [DataMember(Name = "descr")]
        public string Description { get; set; }

        [DataMember(Name = "status")]
        [XmlElement("status")]
        public QuestionnaireStatus Status { get; set; }

        [XmlElement("assigned_questions")]
        [DataMember(Name = "assigned_questions")]
        public int AssignedQuestions { get; set; }

        [DataMember(Name = "total_questions")]
        [XmlElement("total_questions")]
        public int TotalQuestions { get; set; }

        [DataMember(Name = "modified")]
        [XmlElement("modified")]
        public long? ModifiedOnJS
        {
            get
            {
                // An unset ModifiedOn serializes as 0, not null, and fractional milliseconds are
                // cut off; for example, Epoch plus 1500.7 ms gives 1500.
                return (long)((ModifiedOn ?? DateTimeConstants.Epoch) - DateTimeConstants.Epoch).TotalMilliseconds;
            }
            set
            {
                // A null incoming value sets ModifiedOn to Epoch rather than null, so it then
                // reads back as 0.
                ModifiedOn = DateTimeConstants.Epoch.AddMilliseconds(value ?? 0);
            }
        }

        [DataMember(Name = "expires")]
        [XmlElement("expires")]
        public long? ExpiresOnJS
        {
            get
            {
                // Works the same way as ModifiedOnJS, so an unset ExpiresOn reads as 0, the same
                // as an expiry at exactly Epoch.
                return (long)((ExpiresOn ?? DateTimeConstants.Epoch) - DateTimeConstants.Epoch).TotalMilliseconds;
            }
            set
            {
                ExpiresOn = DateTimeConstants.Epoch.AddMilliseconds(value ?? 0);
            }
        }
        /// <summary>
        /// Without DataMember these two are skipped by the data contract serializer, which carries
        /// them only through the JS properties above.
        /// </summary>
        public DateTime? ModifiedOn { get; set; }
        public DateTime? ExpiresOn { get; set; }

        [XmlElement("folder")]
        [DataMember(Name = "folder")]
        public string Folder { get; set; }

        [DataMember(Name = "emails")]
        [XmlElement("emails")]
        public string Emails { get; set; }

        [DataMember(Name = "output_format")]
        [XmlElement("output_format")]
        public string OutputFormat { get; set; }

        [DataMember(Name = "open_on_completion")]
        [XmlElement("open_on_completion")]
        public bool OpenOnCompletion { get; set; }

        [DataMember(Name = "allowed_operations")]
        [XmlElement("allowed_operations")]
        public int? AllowedOperations { get; set; }
    }
}
