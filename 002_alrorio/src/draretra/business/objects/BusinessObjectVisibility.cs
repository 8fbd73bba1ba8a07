using System.Runtime.Serialization;

namespace draretra.business.objects
{
    /// <summary>
    /// Which business objects a request asks for.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/draretra.business.objects")]
    public enum BusinessObjectVisibility
    {
        [EnumMember]
        LibraryMethodOnly = 0
    }
}
