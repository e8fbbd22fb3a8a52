/*
 * Holds one job record: scalar columns such as Status, Priority and ActionsMask, plus links to its
 * user, its user email and child collections of documents, reporting entries, errors and
 * questionnaire executions. Scalar ids such as UserId sit beside navigation properties such as
 * User, and nothing here keeps the two in step.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    public class Job : ICloneable
    {
        /// <summary>
        /// Starts every child collection as an empty HashSet, so a new job can be added to at once
        /// without null checks.
        /// </summary>
        public Job()
        {
            this.JobDocuments = new HashSet<JobDocument>();
            this.ReportingJobs = new HashSet<ReportingJob>();
            this.JobErrors = new HashSet<JobError>();
            this.QuestionnaireExecutions = new HashSet<QuestionnaireExecution>();
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy: the clone shares the same collection objects and
        /// linked entities, so adding to its JobDocuments also changes the original's.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public decimal Id { get; set; }
        public string Guid { get; set; }
        public string Name { get; set; }
        public long UserId { get; set; }
        public Nullable<decimal> UserEmailId { get; set; }
        public int ActionsMask { get; set; }
        public Nullable<int> Priority { get; set; }
        public Nullable<int> Status { get; set; }
        public string OutputFormats { get; set; }
        public string EmailPath { get; set; }
        public Nullable<System.DateTime> RequestedTime { get; set; }
        public Nullable<System.DateTime> ScheduledTime { get; set; }
        public Nullable<bool> IsUrlOnly { get; set; }
        public Nullable<int> Source { get; set; }
        public Nullable<bool> EmailResults { get; set; }
        public string CallbackUrl { get; set; }
        public Nullable<decimal> Progress { get; set; }
        public string EmailTo { get; set; }
        public string OutputPath { get; set; }
        public Nullable<byte> Type { get; set; }

        public virtual ICollection<JobDocument> JobDocuments { get; set; }
        public virtual UserEmail UserEmail { get; set; }
        public virtual ICollection<ReportingJob> ReportingJobs { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<JobError> JobErrors { get; set; }
        public virtual ICollection<QuestionnaireExecution> QuestionnaireExecutions { get; set; }
    }
}
