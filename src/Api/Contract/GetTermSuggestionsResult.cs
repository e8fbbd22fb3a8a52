/*
 * Result holding suggestion strings in a field-backed array, written in XML as repeated
 * suggestions elements without a wrapper.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	public class GetTermSuggestionsResult : Result
	{
		private string[] suggestions;

		[XmlElement("suggestions")]
        [DataMember(Name = "suggestions")]
        public string[] Suggestions
		{
			get { return this.suggestions; }
			set { this.suggestions = value; }
		}

    }
}
