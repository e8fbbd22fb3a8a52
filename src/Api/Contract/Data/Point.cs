using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract.Data
{
    /// <summary>
    /// Point.
    /// </summary>
    [DataContract(Name = "point")]
    public struct Point
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Point"/> structure.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        public Point(double x, double y)
            : this()
        {
            // The this() call zero-fills the struct first, because assigning auto-properties in a
            // struct constructor will not compile without it.
            this.X = x;
            this.Y = y;
        }
        /// <summary>
        /// Gets or sets X-coordinate value.
        /// </summary>
        [DataMember(Name = "x")]
        [XmlElement("x")]
        public double X { get; set; }
        /// <summary>
        /// Gets or sets Y-coordinate value.
        /// </summary>
        [XmlElement("y")]
        [DataMember(Name = "y")]
        public double Y { get; set; }
    }
}
