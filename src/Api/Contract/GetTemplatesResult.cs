using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// The result of GetTemplates operation.
	/// </summary>
	[DataContract]
	public class GetTemplatesResult : Result
	{
		/// <summary>
		/// Gets or sets template infos.
		/// </summary>
		[DataMember(Name = "templates")]
		[XmlArray("templates")]
		[XmlArrayItem("template")]
		public TemplateInfo[] Templates { get; set; }
	}
}
