/*
 * Adds to UserInfo the date a document was shared and an integer status, and gives serializers the
 * date as a millisecond count.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;
namespace Groupdocs.Api.Contract
{
    public class DocumentUserInfo : UserInfo
    {
        private DateTime? sharedDate;
        private int status;
        /// <summary>
        /// A null SharedDate falls back to Epoch and so serializes as 0, while setting 0 stores
        /// Epoch rather than null. Any other date becomes its millisecond distance from Epoch; for
        /// example, two seconds after Epoch gives 2000.
        /// </summary>
        [XmlElement("shared_date")]
        [DataMember(Name = "shared_date")]
        public long SharedDateJS
        {
            get
            {
                return (long)((this.SharedDate ?? DateTimeConstants.Epoch) - DateTimeConstants.Epoch).TotalMilliseconds;
            }
            set
            {
                this.SharedDate = DateTimeConstants.Epoch.AddMilliseconds(value);
            }
        }
        public DateTime? SharedDate
        {
            get
            {
                return this.sharedDate;
            }
            set
            {
                this.sharedDate = value;
            }
        }
        /// <summary>
        /// An integer status code kept in a private field and written under the element name
        /// status.
        /// </summary>
        [XmlElement("status")]
        [DataMember(Name = "status")]
        public int Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
    }
}
