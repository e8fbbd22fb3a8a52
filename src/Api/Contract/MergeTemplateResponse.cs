/*
 * Response envelope carrying a MergeTemplateResult, rooted at mergetemplate_response with an empty
 * XML namespace.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("mergetemplate_response", Namespace = "")]
    [DataContract(Name = "mergetemplate_response")]
    public class MergeTemplateResponse : Response<MergeTemplateResult>
    {
    }
}
