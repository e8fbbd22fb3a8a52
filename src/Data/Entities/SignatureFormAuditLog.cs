using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An audit log entry of a form.
    /// </summary>
    public class SignatureFormAuditLog
    {
        public decimal Id { get; set; }
        public decimal FormId { get; set; }
        public System.DateTime Date { get; set; }
        public string Guid { get; set; }
    }
}
