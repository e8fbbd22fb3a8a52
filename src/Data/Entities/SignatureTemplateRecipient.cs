/*
 * A recipient slot of a template with a Guid and a Nickname; SignatureUser is typed as
 * SignatureRole, so it refers to a role.
 */
using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{    
    /// <summary>
    /// A recipient of a template.
    /// </summary>
    public class SignatureTemplateRecipient
    {
        public decimal Id { get; set; }
        public string Guid { get; set; }
        public string Nickname { get; set; }

        public virtual SignatureTemplate SignatureTemplate { get; set; }
        public virtual SignatureRole SignatureUser { get; set; }
    }
}
