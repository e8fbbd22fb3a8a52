using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An HTTP request received from a user.
    /// </summary>
    public class HttpRequest
    {
        public decimal Id { get; set; }
        public long UserId { get; set; }
        public System.DateTime ReceivedOn { get; set; }
    }
}
