using System.Xml.Serialization;

namespace draretra.system.script
{
    /// <summary>
    /// A word of a script dictionary: a name with the script it stands for.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlInclude(typeof(DynamicScriptWord))]
    public class ScriptWord
    {
        #region Properties
        /// <summary>Gets or sets the name of the word.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets whether the word is offered to users; hidden words are for libraries.</summary>
        [XmlAttribute("isBrowsable")]
        public bool IsBrowsable { get; set; } = true;

        /// <summary>Gets or sets the script the word stands for.</summary>
        [XmlElement("script")]
        public string Script { get; set; } = "";
        #endregion
    }
}
