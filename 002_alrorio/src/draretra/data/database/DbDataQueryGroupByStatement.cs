using System.Collections.Generic;
using System.Xml.Serialization;

namespace draretra.data.database
{
    /// <summary>
    /// The fields the rows of a data query are grouped on.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataQueryGroupByStatement
    {
        #region Properties
        /// <summary>Gets or sets the fields.</summary>
        public List<DbDataField> Fields { get; set; } = new List<DbDataField>();
        #endregion
    }
}
