using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// An execution of a questionnaire.
    /// </summary>
    public class QuestionnaireExecution
    {
        public decimal Id { get; set; }
        public Nullable<decimal> JobId { get; set; }

        public virtual Job Job { get; set; }
    }
}
