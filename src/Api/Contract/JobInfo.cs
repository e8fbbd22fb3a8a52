using System;
using Groupdocs.Common;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// Class contains job info.
	/// </summary>
	[DataContract(Name = "job")]
	public class JobInfo
	{
		/// <summary>
		/// Gets or sets id.
		/// </summary>
		[DataMember(Name = "id")]
		[XmlElement("id")]
		public decimal Id { get; set; }

		/// <summary>
		/// Gets or sets OutputFormats.
		/// </summary>
		[DataMember(Name = "out_formats")]
		[XmlElement("out_formats")]
		public FileType[] OutputFormats { get; set; }

		/// <summary>
		/// Gets or sets Actions.
		/// </summary>
		[DataMember(Name = "actions")]
		[XmlElement("actions")]
		public JobActions? Actions { get; set; }

		/// <summary>
		/// Gets or sets Status.
		/// </summary>
		[DataMember(Name = "status")]
		[XmlElement("status")]
		public JobStatus? Status { get; set; }

		/// <summary>
		/// Gets or sets email_results.
		/// </summary>
		[DataMember(Name = "email_results")]
		[XmlElement("email_results")]
		public bool? EmailResults { get; set; }

		/// <summary>
		/// Gets or sets Priority.
		/// </summary>
		[DataMember(Name = "priority")]
		[XmlElement("priority")]
		public decimal? Priority { get; set; }

		/// <summary>
		/// Gets or sets url_only.
		/// </summary>
		[DataMember(Name = "url_only")]
		[XmlElement("url_only")]
		public bool? UrlOnly { get; set; }

		/// <summary>
		/// Gets or sets Documents.
		/// </summary>
		[DataMember(Name = "documents")]
		[XmlElement("documents")]
		public JobDocumentsEntry Documents { get; set; }

		/// <summary>
		/// Gets or sets requested time in Js format.
		/// </summary>
		[DataMember(Name = "requested_time")]
		[XmlElement("requested_time")]
		public long RequestedTimeJS
		{
			// Milliseconds since DateTimeConstants.Epoch. A null RequestedTime reads as 0, the
			// same as a time exactly at Epoch. The cast drops fractional milliseconds, so 1500.7
			// ms is written as 1500, and times before Epoch give negative numbers.
			get { return (long)((RequestedTime ?? DateTimeConstants.Epoch) - DateTimeConstants.Epoch).TotalMilliseconds; }
			// Always leaves RequestedTime non-null, so a null that was sent out as 0 comes back as
			// Epoch. For example, 1500 sets RequestedTime to 1.5 seconds after Epoch. Only this
			// millisecond form is a data member.
			set { RequestedTime = DateTimeConstants.Epoch.AddMilliseconds(value); }
		}
		
		/// <summary>
		/// Gets or sets RequestedTime.
		/// </summary>
		public DateTime? RequestedTime { get; set; }

		/// <summary>
		/// Gets or sets scheduled time in Js format.
		/// </summary>
		[DataMember(Name = "scheduled_time")]
		[XmlElement("scheduled_time")]
		public long ScheduledTimeJS
		{
			// Same rule as RequestedTimeJS: a null ScheduledTime is written as 0, and fractional
			// milliseconds are truncated.
			get { return (long)((ScheduledTime ?? DateTimeConstants.Epoch) - DateTimeConstants.Epoch).TotalMilliseconds; }
			// Never yields null, so an unscheduled job read back from 0 appears to be scheduled at
			// Epoch.
			set { ScheduledTime = DateTimeConstants.Epoch.AddMilliseconds(value); }
		}

		/// <summary>
		/// Gets or sets ScheduledTime.
		/// </summary>
		public DateTime? ScheduledTime { get; set; }

		/// <summary>
		/// Gets or sets guid.
		/// </summary>
		[DataMember(Name = "guid")]
		[XmlElement("guid")]
		public string Guid { get; set; }

		/// <summary>
		/// Gets or sets Name.
		/// </summary>
		[DataMember(Name = "name")]
		[XmlElement("name")]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets CallbackUrl.
		/// </summary>
		[DataMember(Name = "callback_url")]
		[XmlElement("callback_url")]
		public string CallbackUrl { get; set; }

		/// <summary>
		/// Gets or sets Type.
		/// </summary>
		[DataMember(Name = "type")]
		[XmlElement("type")]
		public JobType Type { get; set; }
	}
}
