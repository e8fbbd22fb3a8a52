using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// Class contains job error information.
	/// </summary>
	[DataContract(Name = "job_error_info")]
	public class JobErrorInfo
	{
		/// <summary>
		/// Gets or sets job id.
		/// </summary>
		[DataMember(Name = "job_id")]
		[XmlElement("job_id")]
		public decimal JobId { get; set; }

		/// <summary>
		/// Gets or sets OriginalDocumentId.
		/// </summary>
		[DataMember(Name = "original_document_id")]
		[XmlElement("original_document_id")]
		public decimal OriginalDocumentId { get; set; }

		/// <summary>
		/// Gets or sets ErrorCode.
		/// </summary>
		[DataMember(Name = "error_code")]
		[XmlElement("error_code")]
		public int ErrorCode { get; set; }

		/// <summary>
		/// Gets or sets ExpectedFormat.
		/// </summary>
		[DataMember(Name = "expected_format")]
		[XmlElement("expected_format")]
		public string ExpectedFormat { get; set; }
	}
}
