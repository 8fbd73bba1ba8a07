using System.Collections.Generic;
using System.Xml.Serialization;

namespace draretra.data.database.io
{
    /// <summary>
    /// The ids of table IO definitions, in the order their tables are treated.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataTableIOSequence
    {
        #region Properties
        /// <summary>Gets or sets the ids of the table IO definitions.</summary>
        public List<string> DataTableIOIds { get; set; } = new List<string>();
        #endregion
    }
}
