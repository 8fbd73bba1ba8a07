using System.Runtime.Serialization;

namespace draretra.versioning
{
    /// <summary>
    /// Lists how important an update is.
    /// </summary>
    [DataContract]
    public enum UpdateLevel
    {
        [EnumMember]
        Normal = 0,
        [EnumMember]
        Minor = 1,
        [EnumMember]
        Major = 2,
    }
}
