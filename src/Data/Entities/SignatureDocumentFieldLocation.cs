using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A location of a document field.
    /// </summary>
    public class SignatureDocumentFieldLocation
    {
        public decimal Id { get; set; }
    }
}
