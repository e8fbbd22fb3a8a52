/*
 * Result holding per-day signup entries in a field-backed array; in XML each entry is a repeated
 * signups element, with no wrapper.
 */
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	public class GetSignupsPerDayResult : Result
	{
		private SignupsPerDayInfo[] signups;

		[DataMember(Name = "signups")]
		[XmlElement("signups")]
		public SignupsPerDayInfo[] Signups
		{
			get { return this.signups; }
			set { this.signups = value; }
		}

	}
}
