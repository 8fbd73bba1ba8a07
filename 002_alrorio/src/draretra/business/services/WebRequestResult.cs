using System.Runtime.Serialization;

namespace draretra.business.services
{
    /// <summary>
    /// The answer of a central web service: the XML of its task log and its XML payload.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/draretra.business.services")]
    public class WebRequestResult
    {
        #region Properties
        /// <summary>Gets or sets the XML of the service's task log.</summary>
        [DataMember]
        public string TaskLog { get; set; }

        /// <summary>Gets or sets the XML payload.</summary>
        [DataMember]
        public string Value { get; set; }
        #endregion
    }
}
