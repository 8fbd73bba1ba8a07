using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace draretra.data.entities
{
    /// <summary>
    /// A kind of business information of a library, with the class of its template and its
    /// formats.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class BusinessEntity
    {
        #region Properties
        /// <summary>Gets or sets the id of the library the entity belongs to.</summary>
        [XmlAttribute("businessLibraryId")]
        public string BusinessLibraryId { get; set; }

        /// <summary>Gets or sets the id of the entity.</summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>Gets or sets the name of the entity.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the assembly-qualified class name of the entity's template.</summary>
        [XmlAttribute("templateClassName")]
        public string TemplateClassName { get; set; } = "";

        /// <summary>Gets or sets the formats.</summary>
        [XmlElement("format")]
        public List<BusinessEntityFormat> Formats { get; set; } = new List<BusinessEntityFormat>();
        #endregion

        #region Methods
        /// <summary>Gets the format of a name, ignoring case, or null.</summary>
        public BusinessEntityFormat GetFormatWithName(string aName)
        {
            return Formats.FirstOrDefault(f => string.Equals(f.Name, aName, StringComparison.OrdinalIgnoreCase));
        }
        #endregion
    }
}
