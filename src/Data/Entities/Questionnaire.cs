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

        public string Guid { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The pages with their questions, as XML.
        /// </summary>
        public string Pages { get; set; }

        public DateTime? ModifiedOn { get; set; }
    }
}
