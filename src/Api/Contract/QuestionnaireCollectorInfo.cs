/*
 * Describes a questionnaire collector: its identity, type and status, its questionnaire, its count
 * of resolved executions, its email addresses and a modification time. Code uses ModifiedOn, and
 * on the wire the time travels as ModifiedOnJS, counted in milliseconds since
 * DateTimeConstants.Epoch.
 */
using System;
using System.Runtime.Serialization;
using Groupdocs.Common;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "collector")]
    public class QuestionnaireCollectorInfo
    {

        [DataMember(Name = "id")]
        [XmlElement("id")]
        public Decimal Id { get; set; }

        [XmlElement("guid")]
        [DataMember(Name = "guid")]
        public String Guid { get; set; }

        [XmlElement("type")]
        [DataMember(Name = "type")]
        public QuestionnaireCollectorType Type { get; set; }

        [XmlElement("status")]
        [DataMember(Name = "status")]
        public QuestionnaireCollectorStatus Status { get; set; }

        [DataMember(Name = "questionnaire_id")]
        [XmlElement("questionnaire_id")]
        public Decimal QuestionnaireId { get; set; }

        [DataMember(Name = "resolved_executions")]
        [XmlElement("resolved_executions")]
        public int ResolvedExecutionCount { get; set; }

        [XmlArray("emails")]
        [XmlArrayItem("address")]
        [DataMember(Name = "emails")]
        public string[] EmailAddresses { get; set; }

        [XmlElement("modified")]
        [DataMember(Name = "modified")]
        public long? ModifiedOnJS
        {
            get
            {
                // A null ModifiedOn reads as 0, so the getter never returns null. The cast drops
                // fractional milliseconds; for example, Epoch plus 1.5 ms gives 1.
                return (long)((ModifiedOn ?? DateTimeConstants.Epoch) - DateTimeConstants.Epoch).TotalMilliseconds;
            }
            set
            {
                // A null value stores Epoch itself rather than null, so a null ModifiedOn sent out
                // comes back as Epoch.
                ModifiedOn = DateTimeConstants.Epoch.AddMilliseconds(value ?? 0);
            }
        }

        public DateTime? ModifiedOn { get; set; }
    }
}
