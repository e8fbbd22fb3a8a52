/*
 * Names a referer, with a version string and a 32-bit use count, serialized under the referer
 * contract name with the key used_count.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract( Name = "referer" )]
    public class RefererInfo
    {

        [XmlElement( "name" )]
        [DataMember( Name = "name" )]
        public String Name { get; set; }

        [DataMember( Name = "version" )]
        [XmlElement( "version" )]
        public String Version { get; set; }

        [DataMember( Name = "used_count" )]
        [XmlElement( "used_count" )]
        public Int32 UsedCount { get; set; }

    }
}
