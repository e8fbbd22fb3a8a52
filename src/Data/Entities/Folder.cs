using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A folder of a user.
    /// </summary>
    public class Folder
    {
        /// <summary>
        /// Path of the record that holds the users' trash folders.
        /// </summary>
        public const string ROOT = "system";
        public const string TRASH = "trash";
        public const string DELETED = "deleted";

        public decimal Id { get; set; }
        public long UserId { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public Nullable<decimal> ParentId { get; set; }
        public Nullable<decimal> StoragePreferencesId { get; set; }
        public Nullable<decimal> SharedFolderId { get; set; }
        public Nullable<byte> Access { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    }
}
