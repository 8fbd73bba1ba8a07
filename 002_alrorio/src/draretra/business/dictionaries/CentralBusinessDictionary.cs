using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using draretra.business.libraries;

namespace draretra.business.dictionaries
{
    /// <summary>
    /// The list of the business libraries that can be loaded.
    /// </summary>
    [XmlType("CentralBusinessDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlRoot("centralBusinessDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd", IsNullable = false)]
    public class CentralBusinessDictionary
    {
        #region Properties
        /// <summary>Gets or sets the libraries.</summary>
        [XmlElement("businessLibrary")]
        public List<BusinessLibrary> BusinessLibraries { get; set; } = new List<BusinessLibrary>();
        #endregion

        #region Methods
        /// <summary>Gets the ids of the libraries.</summary>
        public List<string> GetBusinessLibraryIds()
        {
            return BusinessLibraries.Select(l => l.Id).ToList();
        }

        /// <summary>Gets the library of an id, ignoring case, or null.</summary>
        public BusinessLibrary GetBusinessLibraryWithId(string aId)
        {
            return BusinessLibraries.FirstOrDefault(l => string.Equals(l.Id, aId, StringComparison.OrdinalIgnoreCase));
        }
        #endregion
    }
}
