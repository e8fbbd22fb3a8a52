using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// Links a user to storage preferences.
    /// </summary>
    public class UserStoragePrefs
    {
        public decimal Id { get; set; }
        public long UserId { get; set; }
        public decimal StoragePreferencesId { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
    }
}
