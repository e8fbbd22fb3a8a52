/*
 * Response envelope for a job reassignment, rooted at reassignjob_response and carrying a
 * ReassignJobResult.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("reassignjob_response", Namespace = "")]
    [DataContract(Name = "reassignjob_response")]
    public class ReassignJobResponse : Response<ReassignJobResult>
    {
    }
}
