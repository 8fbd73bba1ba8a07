using System;
using System.Xml.Serialization;

namespace draretra.business.libraries
{
    /// <summary>
    /// A business library of the central dictionary: the assembly and file that hold its
    /// scripts, tasks and entities.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class BusinessLibrary
    {
        #region Properties
        /// <summary>Gets or sets the id.</summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>Gets or sets the name.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the name of the assembly (also its root namespace).</summary>
        [XmlAttribute("assembly")]
        public string Assembly { get; set; }

        /// <summary>Gets or sets the name of the assembly's file in the library folder.</summary>
        [XmlAttribute("fileName")]
        public string FileName { get; set; }

        /// <summary>Gets or sets the description.</summary>
        [XmlElement("description")]
        public string Description { get; set; }

        /// <summary>Gets or sets the creation date.</summary>
        [XmlAttribute("creationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>Gets or sets the date of the last update.</summary>
        [XmlAttribute("lastUpdateDate")]
        public DateTime LastUpdateDate { get; set; }
        #endregion
    }
}
