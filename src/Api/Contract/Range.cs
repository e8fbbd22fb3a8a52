/*
 * Position-and-length pair stored as a value type. The constructor chains to this() so the struct
 * is fully assigned before the body sets its auto-properties.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract( Name = "range" )]
    public struct Range
    {
        public Range( int position, int length )
            : this()
        {
            this.Position = position;
            this.Length = length;
        }

        [DataMember( Name = "position" )]
        [XmlElement( "position" )]
        public int Position { get; set; }

        [XmlElement( "length" )]
        [DataMember( Name = "length" )]
        public int Length { get; set; }

    }
}
