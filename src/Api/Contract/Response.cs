/*
 * Generic reply envelope holding a typed result, a status, an error message and the time it was
 * composed. Code keeps the status in code and travels as its enum name through Status. ComposedOn
 * is stamped in UTC at construction and travels through ComposedOnJS as milliseconds since Epoch.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    [XmlRoot( Namespace = "" )]
    public class Response<TResult> where TResult : IResult, new()
    {
        public Response()
        {
            // For class types an empty result object is created, so Result starts non-null; a
            // struct TResult gets its default value.
            this.Result = typeof( TResult ).IsClass ? new TResult() : default( TResult );
            this.ComposedOn = DateTime.UtcNow;
        }

        //This value shouldn't be changed
        public static readonly DateTime Epoch = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

        [XmlIgnore]
        public ResponseCode Code { get; set; }

        [DataMember( Name = "result" )]
        [XmlElement( "result" )]
        public TResult Result { get; set; }

        [DataMember( Name = "status" )]
        [XmlElement( "status" )]
        public string Status
        {
            get
            {
                return Code.ToString();
            }
            set
            {
                try
                {
                    // A null or unrecognized name throws inside Enum.Parse and is swallowed, which
                    // leaves Code unchanged.
                    Code = (ResponseCode)Enum.Parse( typeof( ResponseCode ), value );
                }
                catch
                {
                }
            }
        }

        [DataMember( Name = "error_message" )]
        [XmlElement( "error_message", IsNullable = false )]
        public String ErrorMessage { get; set; }

        [DataMember( Name = "composedOn" )]
        [XmlElement( "composedOn" )]
        public long ComposedOnJS
        {
            get
            {
                // For example, a ComposedOn one second after Epoch gives 1000; the cast truncates
                // fractional milliseconds.
                return (long)( this.ComposedOn - Epoch ).TotalMilliseconds;
            }
            set
            {
                ComposedOn = Epoch.AddMilliseconds( value );
            }
        }

        [XmlIgnore]
        public DateTime ComposedOn { get; private set; }
    }
}
