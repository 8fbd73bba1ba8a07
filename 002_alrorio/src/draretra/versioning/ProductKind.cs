using System.Runtime.Serialization;

namespace draretra.versioning
{
    /// <summary>
    /// Lists the kinds of product a module belongs to.
    /// </summary>
    [DataContract]
    public enum ProductKind
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Standalone = 1,
        [EnumMember]
        Platform = 2,
    }
}
