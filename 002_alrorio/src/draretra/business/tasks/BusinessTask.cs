using System.Xml.Serialization;

namespace draretra.business.tasks
{
    /// <summary>
    /// A task of a business library, run by the class it names.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class BusinessTask
    {
        #region Properties
        /// <summary>Gets or sets the id of the library the task belongs to.</summary>
        [XmlAttribute("businessLibraryId")]
        public string BusinessLibraryId { get; set; }

        /// <summary>Gets or sets the id of the task.</summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>Gets or sets the name of the task.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the assembly-qualified class name of the task.</summary>
        [XmlAttribute("className")]
        public string ClassName { get; set; } = "";
        #endregion
    }
}
