/*
 * Float rectangle given by X and Y plus width and height, used as QuestionInfo's optional rect.
 * Chaining to this() zero-initializes the struct so the constructor can assign its
 * auto-properties.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "rect")]
    public struct Rectangle
    {
        public Rectangle(float x, float y, float width, float height)
            : this()
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        [DataMember(Name = "x")]
        [XmlElement("x")]
        public float X { get; set; }

        [DataMember(Name = "y")]
        [XmlElement("y")]
        public float Y { get; set; }

        [DataMember(Name = "width")]
        [XmlElement("width")]
        public float Width { get; set; }

        [XmlElement("height")]
        [DataMember(Name = "height")]
        public float Height { get; set; }
    }
}
