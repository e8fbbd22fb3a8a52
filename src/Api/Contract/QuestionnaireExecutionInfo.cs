/*
 * Describes one execution of a questionnaire through a collector. It holds the execution's status
 * and guid, the collector by id and guid, and the questionnaire name. It also holds the users
 * serving as owner, executive and approver, optional data source and execution ids, a modification
 * time and a document's download info. ModifiedOn is used in code, and ModifiedOnJS serializes it
 * as milliseconds since DateTimeConstants.Epoch.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "qexectuion")]
    public class QuestionnaireExecutionInfo
    {
        [DataMember(Name = "status")]
        [XmlElement("status")]
        public QuestionnaireExecutionStatus Status { get; set; }

        [XmlElement("guid")]
        [DataMember(Name = "guid")]
        public string Guid { get; set; }

        [XmlElement("collector_id")]
        [DataMember(Name = "collector_id")]
        public Decimal CollectorId { get; set; }

        [XmlElement("collector_guid")]
        [DataMember(Name = "collector_guid")]
        public string CollectorGuid { get; set; }

        [DataMember(Name = "questionnaire_name")]
        [XmlElement("questionnaire_name")]
        public string QuestionnaireName { get; set; }

        [XmlElement("owner")]
        [DataMember(Name = "owner")]
        public UserIdentity Owner { get; set; }

        [DataMember(Name = "executive")]
        [XmlElement("executive")]
        public UserIdentity Executive { get; set; }

        [DataMember(Name = "approver")]
        [XmlElement("approver")]
        public UserIdentity Approver { get; set; }

        [XmlElement("datasource_id")]
        [DataMember(Name = "datasource_id")]
        public decimal? DatasourceId { get; set; }

        [XmlElement("id")]
        [DataMember(Name = "id")]
        public decimal? Id { get; set; }

        [XmlElement("modified")]
        [DataMember(Name = "modified")]
        public long? ModifiedOnJS
        {
            get
            {
                // An unset ModifiedOn reads as 0 rather than null, and the cast truncates to whole
                // milliseconds; for example, Epoch plus 2 seconds gives 2000.
                return (long)((ModifiedOn ?? DateTimeConstants.Epoch) - DateTimeConstants.Epoch).TotalMilliseconds;
            }
            set
            {
                // A null value is stored as Epoch, so assigning this property never leaves
                // ModifiedOn null.
                ModifiedOn = DateTimeConstants.Epoch.AddMilliseconds(value ?? 0);
            }
        }
        public DateTime? ModifiedOn { get; set; }

        [DataMember(Name = "document")]
        [XmlElement("document")]
        public DocumentDownloadInfo Document { get; set; }
    }
}
