/*
 * Result holding storage provider entries in a field-backed array.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	public class GetStorageProvidersResult : Result
	{
		private StorageProviderInfo[] providers;

		/// <summary>
		/// In XML the entries appear as provider elements inside one providers wrapper.
		/// </summary>
		[DataMember(Name = "providers")]
        [XmlArray("providers")]
        [XmlArrayItem("provider")]
        public StorageProviderInfo[] Providers
		{
			get { return this.providers; }
			set { this.providers = value; }
		}

    }
}
