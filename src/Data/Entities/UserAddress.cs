/*
 * Holds one user's postal address as plain properties: a long user id, free address text, optional
 * decimal country, state and city ids, and a zip code.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A postal address of a user.
    /// </summary>
    public class UserAddress
    {
        public decimal Id { get; set; }
        public long UserId { get; set; }
        public string Address { get; set; }
        public Nullable<decimal> CountryId { get; set; }
        public Nullable<decimal> StateId { get; set; }
        public Nullable<decimal> CityId { get; set; }
        public string ZipCode { get; set; }
    }
}
