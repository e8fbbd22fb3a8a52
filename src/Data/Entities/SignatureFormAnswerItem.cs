using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An answer item of a form field.
    /// </summary>
    public class SignatureFormAnswerItem
    {
        public decimal Id { get; set; }
    }
}
