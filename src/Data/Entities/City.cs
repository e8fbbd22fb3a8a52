using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A city of a state.
    /// </summary>
    public class City
    {
        public decimal Id { get; set; }
        public decimal StateId { get; set; }
        public string Name { get; set; }
    }
}
