/*
 * Struct of merge settings, giving a result type, an output type and a regions flag. An unset
 * instance holds the enums' defaults and false, so PlainDataSource.Options is never null.
 */
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "merge_options")]
    public struct MergeOptions
    {
        [DataMember(Name = "result")]
        [XmlElement("result")]
        public MergeResultType Result { get; set; }

        [XmlElement("output")]
        [DataMember(Name = "output")]
        public MergeOutputType Output { get; set; }

        [XmlElement("with_regions")]
        [DataMember(Name = "with_regions")]
        public bool WithRegions { get; set; }

    }
}
