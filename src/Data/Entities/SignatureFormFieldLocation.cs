/*
 * Places a form field on a form document; FormDocumentGuid names that document by Guid next to the
 * SignatureFormDocument reference.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A location of a form field.
    /// </summary>
    public class SignatureFormFieldLocation
    {
        public decimal Id { get; set; }
        public string FormDocumentGuid { get; set; }

        public virtual SignatureFormDocument SignatureFormDocument { get; set; }
        public virtual SignatureFormField SignatureFormField { get; set; }
    }
}
