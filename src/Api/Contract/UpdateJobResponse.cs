using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Response from the update job request
    /// </summary>
    [DataContract(Name = "updatejob_response")]
    [XmlRoot("updatejob_response", Namespace = "")]
    public class UpdateJobResponse : Response<UpdateJobResult>
    {
    }
}
