using System.Xml.Serialization;

namespace draretra.data.entities
{
    /// <summary>
    /// A format of a business entity, with the class of the settings that read or write it.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class BusinessEntityFormat
    {
        #region Properties
        /// <summary>Gets or sets the name of the format.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the assembly-qualified class name of the format's settings.</summary>
        [XmlAttribute("settingsClassName")]
        public string SettingsClassName { get; set; }
        #endregion
    }
}
