/*
 * Version record of a document: its decimal key, an int version number, the creation time and the
 * name of the stored file.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A version of a document.
    /// </summary>
    public class DocumentVersion
    {
        public decimal Id { get; set; }
        public decimal DocumentId { get; set; }
        public int Version { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public string FileName { get; set; }
    }
}
