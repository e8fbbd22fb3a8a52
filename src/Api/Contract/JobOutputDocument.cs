using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// Job output document model to represent output document.
	/// </summary>
	[DataContract(Name = "output")]
	public class JobOutputDocument : DocumentInfo
	{
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor, so keep this one if others are
		/// added. Error starts null.
		/// </summary>
		public JobOutputDocument() { }

		/// <summary>
		/// Get or set errors description
		/// </summary>
		[DataMember(Name = "error")]
		[XmlElement("error")]
		public JobDocumentError? Error { get; set; }
	}
}
