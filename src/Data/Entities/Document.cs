/*
 * Document entity with its key, guid, name, optional folder, size and access, output settings, job
 * key and job actions stored as an int, plus navigation collections to tags, job documents and
 * errors.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A stored document.
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Sets all four collections to empty HashSet instances, so items can be added to a new
        /// Document without a null check.
        /// </summary>
        public Document()
        {
            this.Tags = new HashSet<Tag>();
            this.JobDocuments = new HashSet<JobDocument>();
            this.JobDocuments1 = new HashSet<JobDocument>();
            this.JobErrors = new HashSet<JobError>();
        }

        public decimal Id { get; set; }
        public string Guid { get; set; }
        public string Name { get; set; }
        public Nullable<decimal> FolderId { get; set; }
        public string RestorePath { get; set; }
        public Nullable<byte> Access { get; set; }
        public Nullable<long> Size { get; set; }
        public string OutputFormats { get; set; }
        public string OutputPath { get; set; }
        public decimal JobId { get; set; }
        public Nullable<System.DateTime> ProcessedOn { get; set; }
        public int JobActions { get; set; }

        public virtual ICollection<Tag> Tags { get; set; }
        public virtual ICollection<JobDocument> JobDocuments { get; set; }
        /// <summary>
        /// A second JobDocument collection kept apart from JobDocuments; the two properties hold
        /// separate relations of the same type.
        /// </summary>
        public virtual ICollection<JobDocument> JobDocuments1 { get; set; }
        public virtual ICollection<JobError> JobErrors { get; set; }
    }
}
