using System.Xml.Serialization;

namespace draretra.data.information
{
    /// <summary>
    /// What carries a piece of information. The editor stores "no carrier" as None and the
    /// check reads it as Nothing: one value under two names.
    /// </summary>
    public enum InformationCarrier
    {
        None = 0,
        [XmlIgnore]
        Nothing = None,
        File = 1,
        Folder = 2
    }
}
