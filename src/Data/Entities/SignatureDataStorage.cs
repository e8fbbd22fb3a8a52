using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// The stored data of a user signature.
    /// </summary>
    public class SignatureDataStorage
    {
        public decimal Id { get; set; }
    }
}
