using System;
using System.Collections.Generic;
using Groupdocs.Common;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A folder or a document as the file browser lists it: a row of the view that the data context reads from
    /// folders, documents and the users they are shared with.
    /// </summary>
    public class FileSystemEntity
    {
        /// <summary>
        /// The id of the folder or document: a view's rows take their ids from the listed entities.
        /// </summary>
        public decimal Id { get; set; }
        public bool IsFolder { get; set; }
        public long UserId { get; set; }
        public long OwnerId { get; set; }
        public Nullable<decimal> ParentFolderId { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string FileType { get; set; }
        public Nullable<long> Size { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public StorageEntityAccessLevel Access { get; set; }
    }
}
