using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// List entities response result containing collection of directory entities
	/// </summary>
	[DataContract(Name = "listentities_response")]
	[XmlRoot("listentities_response", Namespace = "")]
	public class ListEntitiesResponse : Response<ListEntitiesResult> { }

	/// <summary>
	/// List entities result model containing list of folders and list of files
	/// </summary>
	[DataContract]
	public class ListEntitiesResult : Result
    {
		/// <summary>
		/// Kept public and parameterless for XmlSerializer. Folders and Files start null, not
		/// empty, and Count is set on its own rather than computed from them. Because the arrays
		/// carry XmlElement, XML writes each item as a repeated folders or files element with no
		/// wrapper.
		/// </summary>
		public ListEntitiesResult() { }

		/// <summary>
		/// Get or set full path to requested entities
		/// </summary>
		[DataMember(Name = "path")]
		[XmlElement("path")]
		public string Path { get; set; }

		/// <summary>
		/// Get or set entities count in request directory
		/// </summary>
		[DataMember(Name = "count")]
		[XmlElement("count")]
		public int Count { get; set; }
		
		/// <summary>
		/// Get or set list of folders in request directory
		/// </summary>
		[DataMember(Name = "folders")]
		[XmlElement("folders")]
		public FileSystemFolder[] Folders { get; set; }

		/// <summary>
		/// Get or set list of files in request directory
		/// </summary>
		[DataMember(Name = "files")]
		[XmlElement("files")]
		public FileSystemDocument[] Files { get; set; }
    }
}
