using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// Class contains job documents.
	/// </summary>
	[DataContract(Name = "job_documents")]
	public class JobDocumentsEntry
	{
		/// <summary>
		/// Gets or sets input documents.
		/// </summary>
		[DataMember(Name = "inputs")]
		[XmlArray("inputs")]
		[XmlArrayItem("document")]
		public JobInputDocument[] Inputs { get; set; }
		
		/// <summary>
		/// Gets or sets output documents.
		/// </summary>
		[DataMember(Name = "outputs")]
		[XmlArray("outputs")]
		[XmlArrayItem("document")]
		public JobOutputDocument[] Outputs { get; set; }
	}
}
