using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// The reporting of a job's results.
    /// </summary>
    public class ReportingJob
    {
        public decimal Id { get; set; }
        public decimal JobId { get; set; }
        public Nullable<bool> Suspended { get; set; }
        public int AttemptsCount { get; set; }

        public virtual Job Job { get; set; }
    }
}
