using System;
using Groupdocs.Common;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// Class contains an input document of a job.
	/// </summary>
	[DataContract(Name = "input")]
	public class JobInputDocument : DocumentInfo
	{
		/// <summary>
		/// Gets or sets Status.
		/// </summary>
		[DataMember(Name = "status")]
		[XmlElement("status")]
		public DocumentStatus Status { get; set; }
		
		/// <summary>
		/// Gets or sets processing date in Js format.
		/// </summary>
		[DataMember(Name = "proc_date")]
		[XmlElement("proc_date")]
		public long ProcessingDateJS
		{
			// Milliseconds since DateTimeConstants.Epoch; a null ProcessingDate is written as 0,
			// for example 2000.9 ms is written as 2000.
			get { return (long)((ProcessingDate ?? DateTimeConstants.Epoch) - DateTimeConstants.Epoch).TotalMilliseconds; }
			// Always sets ProcessingDate, so after deserialization 0 gives Epoch rather than null.
			set { ProcessingDate = DateTimeConstants.Epoch.AddMilliseconds(value); }
		}

		/// <summary>
		/// Gets or sets ProcessingDate.
		/// </summary>
		public DateTime? ProcessingDate { get; set; }

		/// <summary>
		/// Gets or sets OutputFormats.
		/// </summary>
		[DataMember(Name = "output_formats")]
		[XmlElement("output_formats")]
		public string OutputFormats { get; set; }

		/// <summary>
		/// Gets or sets Outputs.
		/// </summary>
		[DataMember(Name = "outputs")]
		[XmlArray("outputs")]
		[XmlArrayItem("output")]
		public JobOutputDocument[] Outputs { get; set; }

		/// <summary>
		/// Gets or sets JobErrors.
		/// </summary>
		[DataMember(Name = "job_errors")]
		[XmlArray("job_errors")]
		[XmlArrayItem("job_error")]
		public JobErrorInfo[] JobErrors { get; set; }

		/// <summary>
		/// Gets or sets Actions.
		/// </summary>
		[DataMember(Name = "actions")]
		[XmlElement("actions")]
		public JobActions Actions { get; set; }

		/// <summary>
		/// Gets or set supported output file type.
		/// </summary>
		[DataMember(Name = "supported_output_file_types")]
		[Swagger.Attributes.SwaggerApiProperty(Type = "string", IsArray = true)]
		[XmlElement("supported_output_file_types")]
		public System.Collections.Generic.List<string> SupportedOutputFileTypes { get; set; }
    }
}
