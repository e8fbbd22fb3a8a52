using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A storage account of a provider.
    /// </summary>
    public class StoragePreferences
    {
        public decimal Id { get; set; }
        public int StorageProviderId { get; set; }
    }
}
