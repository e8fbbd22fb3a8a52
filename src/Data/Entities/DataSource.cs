using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A data source of a job document.
    /// </summary>
    public class DataSource
    {
        public DataSource()
        {
            this.JobDocumentDataSources = new HashSet<JobDocumentDataSource>();
        }

        public decimal Id { get; set; }

        public virtual ICollection<JobDocumentDataSource> JobDocumentDataSources { get; set; }
    }
}
