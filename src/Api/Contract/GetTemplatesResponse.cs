/*
 * Wraps the template list under the templates_response root.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// The response for GetTemplates operation.
	/// </summary>
	[XmlRoot(ElementName = "templates_response", Namespace = "")]
	[DataContract(Name = "templates_response")]
    public class GetTemplatesResponse : Groupdocs.Api.Contract.Response<GetTemplatesResult>
    {
        /// <summary>
        /// Same as the implicit default constructor; XmlSerializer requires a public parameterless
        /// one.
        /// </summary>
        public GetTemplatesResponse()
        {
        }
    }

}
