/*
 * Country entity: a decimal key and a name, with no navigation collections.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A country.
    /// </summary>
    public class Country
    {
        public decimal Id { get; set; }
        public string Name { get; set; }
    }
}
