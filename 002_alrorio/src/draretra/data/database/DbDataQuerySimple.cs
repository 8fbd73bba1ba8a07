using System.Collections.Generic;
using System.Xml.Serialization;

namespace draretra.data.database
{
    /// <summary>
    /// A data query whose rows are chosen by the values of id fields.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataQuerySimple : DbDataQuery
    {
        #region Properties
        /// <summary>Gets or sets the fields whose values the rows must have.</summary>
        public List<DbDataField> IdFields { get; set; } = new List<DbDataField>();
        #endregion
    }
}
