/*
 * Links a job to one document, identified by the JobId and DocumentId values, with per-document
 * output settings and its own set of data sources.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    public class JobDocument : ICloneable
    {
        public JobDocument()
        {
            this.JobDocumentDataSources = new HashSet<JobDocumentDataSource>();
        }
        /// <summary>
        /// Shallow copy, as in Job: the clone shares the JobDocumentDataSources collection with the
        /// original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public decimal JobId { get; set; }
        public decimal DocumentId { get; set; }
        public Nullable<bool> IsOutput { get; set; }
        public string OutputFormats { get; set; }
        public string OutputPath { get; set; }
        public Nullable<decimal> OriginalDocumentId { get; set; }

        public virtual Job Job { get; set; }
        public virtual ICollection<JobDocumentDataSource> JobDocumentDataSources { get; set; }
        public virtual Document Document { get; set; }
        public virtual Document Document1 { get; set; }
    }
}
