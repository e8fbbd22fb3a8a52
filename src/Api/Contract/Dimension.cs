/*
 * Value type pairing an integer width and an integer height, which can be set together through the
 * constructor or one field at a time.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Dimension
    /// </summary>
    public struct Dimension
    {
        /// <summary>
        /// These are public fields rather than properties, and because Dimension is a struct, each
        /// copy holds its own width and height.
        /// </summary>
        [XmlElement("width")]
        [DataMember(Name = "width")]
        public int Width;
        [XmlElement("height")]
        [DataMember(Name = "height")]
        public int Height;
        public Dimension(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }
    }
}
