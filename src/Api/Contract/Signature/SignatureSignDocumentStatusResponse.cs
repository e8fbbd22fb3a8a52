/*
 * Response envelope for the document-status call; its root element is the plural
 * signature_sign_documents_response, although the class name is singular.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [XmlRoot("signature_sign_documents_response", Namespace = "")]
    [DataContract(Name = "signature_sign_documents_response")]
    public class SignatureSignDocumentStatusResponse : Response<SignatureSignDocumentStatusResult>
    { }
}
