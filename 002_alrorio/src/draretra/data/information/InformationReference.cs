using System.Xml.Serialization;
using draretra.data.database;

namespace draretra.data.information
{
    /// <summary>
    /// Says where an object is to be loaded from: a file path, a data string, or a field of a
    /// database query, or the id of an object of the document.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class InformationReference
    {
        #region Properties
        /// <summary>Gets or sets the kind of source.</summary>
        [XmlAttribute("dataSourceKind")]
        public DataSourceKind DataSourceKind { get; set; }

        /// <summary>Gets or sets the path of the file holding the object.</summary>
        [XmlAttribute("filePath")]
        public string FilePath { get; set; }

        /// <summary>Gets or sets the data string holding the object.</summary>
        [XmlElement("dataString")]
        public string DataString { get; set; }

        /// <summary>Gets or sets the query whose first row holds the object.</summary>
        [XmlElement("dataQuery")]
        public DbDataQuery DataQuery { get; set; }

        /// <summary>Gets or sets the name of the query field holding the object.</summary>
        [XmlAttribute("dataFieldName")]
        public string DataFieldName { get; set; }

        /// <summary>Gets or sets the id of the refered object.</summary>
        [XmlAttribute("objectId")]
        public string ObjectId { get; set; }
        #endregion
    }
}
