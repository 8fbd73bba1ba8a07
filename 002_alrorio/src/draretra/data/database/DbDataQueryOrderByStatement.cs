using System.Xml.Serialization;

namespace draretra.data.database
{
    /// <summary>
    /// A field the rows are sorted on, and the order.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataQueryOrderByStatement
    {
        #region Properties
        /// <summary>Gets or sets the field.</summary>
        public DbDataField Field { get; set; }

        /// <summary>Gets or sets the order.</summary>
        public DbDataQuerySortingOrder Sorting { get; set; }
        #endregion
    }
}
