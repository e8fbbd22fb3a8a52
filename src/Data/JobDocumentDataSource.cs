/*
 * Ties a data source to one job document, carrying DataSourceId plus the same JobId and DocumentId
 * pair that JobDocument holds.
 */
using System;

namespace Groupdocs.Data
{    
    public class JobDocumentDataSource : ICloneable
    {
        public JobDocumentDataSource()
        {
        }
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public decimal DataSourceId { get; set; }
        public decimal JobId { get; set; }
        public decimal DocumentId { get; set; }

        public virtual DataSource DataSource { get; set; }
        public virtual JobDocument JobDocument { get; set; }
    }
}
