using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A state of a country.
    /// </summary>
    public class State
    {
        public decimal Id { get; set; }
        public decimal CountryId { get; set; }
        public string Name { get; set; }
    }
}
