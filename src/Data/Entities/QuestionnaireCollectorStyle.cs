using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// The style of a questionnaire collector.
    /// </summary>
    public class QuestionnaireCollectorStyle
    {
        public decimal Id { get; set; }
    }
}
