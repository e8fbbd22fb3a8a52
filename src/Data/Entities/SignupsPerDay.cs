using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// The number of signups of a day.
    /// </summary>
    public class SignupsPerDay
    {
        public System.DateTime Date { get; set; }
        public Nullable<int> Count { get; set; }
    }
}
