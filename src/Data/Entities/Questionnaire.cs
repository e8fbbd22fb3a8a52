using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A questionnaire.
    /// </summary>
    public class Questionnaire
    {
        public decimal Id { get; set; }
    }
}
