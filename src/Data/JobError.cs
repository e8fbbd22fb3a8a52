/*
 * Records one error code for a job and an original document, together with the output format that
 * was expected.
 */
namespace Groupdocs.Data
{    
    public class JobError
    {
        public JobError()
        {
        }

        public decimal JobId { get; set; }
        public decimal OriginalDocumentId { get; set; }
        public int ErrorCode { get; set; }
        public string ExpectedFormat { get; set; }

        public virtual Document Document { get; set; }
        public virtual Job Job { get; set; }
    }
}
