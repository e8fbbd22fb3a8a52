using System;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Groupdocs.Web.UI.Assembly.InternalHttpHandlers
{
    public class LowercaseContractResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
    {
        public LowercaseContractResolver()
        {
        }
        /// <summary>
        /// Lowercases the whole name, so OutputXmlPath becomes "outputxmlpath", not camel case. It
        /// uses the invariant culture, so the keys are the same under every culture.
        /// </summary>
        protected override string ResolvePropertyName(string propertyName)
        {
            return propertyName.ToLowerInvariant();
        }
    }
}
