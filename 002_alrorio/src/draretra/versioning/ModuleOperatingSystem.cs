using System.Runtime.Serialization;

namespace draretra.versioning
{
    /// <summary>
    /// Lists the operating systems a module version is built for.
    /// </summary>
    [DataContract]
    public enum ModuleOperatingSystem
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Windows = 1,
        [EnumMember]
        Linux = 2,
    }
}
