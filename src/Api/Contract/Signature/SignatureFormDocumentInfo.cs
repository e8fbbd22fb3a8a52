/*
 * An empty data contract that goes on the wire as signature_form_document.
 */
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_form_document")]
    public class SignatureFormDocumentInfo
    {
    }
}
