using System.Collections.Generic;
using System.Xml.Serialization;

namespace draretra.data.database.io
{
    /// <summary>
    /// The columns of a table that an export keeps.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataTableFieldCollection
    {
        #region Properties
        /// <summary>Gets or sets the data module of the table.</summary>
        public string DataModule { get; set; }

        /// <summary>Gets or sets the table.</summary>
        public string DataTable { get; set; }

        /// <summary>Gets or sets the names of the columns kept.</summary>
        public List<string> Fields { get; set; } = new List<string>();
        #endregion
    }
}
