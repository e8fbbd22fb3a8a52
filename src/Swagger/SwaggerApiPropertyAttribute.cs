using System;

namespace Groupdocs.Swagger.Attributes
{
    /// <summary>
    /// Documents an API property for the API description; metadata only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SwaggerApiPropertyAttribute : Attribute
    {
        public bool Required { get; set; }

        public string Type { get; set; }

        public bool IsArray { get; set; }
    }
}
