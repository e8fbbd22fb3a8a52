/*
 * Response envelope for a template's document list, rooted at
 * signature_template_documents_response with no XML namespace.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace Groupdocs.Api.Contract.Signature
{
    [XmlRoot("signature_template_documents_response", Namespace = "")]
    [DataContract(Name = "signature_template_documents_response")]
    public class SignatureTemplateDocumentsResponse : Response<SignatureTemplateDocumentsResult>
    { }
}
