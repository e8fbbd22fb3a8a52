using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A questionnaire attached to a document.
    /// </summary>
    public class DocumentQuestionnaire
    {
        public decimal Id { get; set; }
        public decimal DocumentId { get; set; }
        public decimal QuestionnaireId { get; set; }
    }
}
