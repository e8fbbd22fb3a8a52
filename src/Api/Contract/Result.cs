/*
 * Empty IResult base class that several result types here extend.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class Result : IResult
    {
    }
}
