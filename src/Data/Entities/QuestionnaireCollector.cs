using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A collector of questionnaire answers.
    /// </summary>
    public class QuestionnaireCollector
    {
        public decimal Id { get; set; }
    }
}
