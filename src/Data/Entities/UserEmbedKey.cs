using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A key that lets a user's documents be embedded in an area.
    /// </summary>
    public class UserEmbedKey
    {
        public decimal Id { get; set; }
        public string EmbedGuid { get; set; }
        public long UserId { get; set; }
        public bool Active { get; set; }
        public string EmbedArea { get; set; }
        public System.DateTime CreateDate { get; set; }
        public int HitCount { get; set; }

        public virtual User User { get; set; }
    }
}
