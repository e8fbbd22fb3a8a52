using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A contact a user asks to review documents.
    /// </summary>
    public class ReviewerContact
    {
        public decimal Id { get; set; }
        public long UserId { get; set; }
    }
}
