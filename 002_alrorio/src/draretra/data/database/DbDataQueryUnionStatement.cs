using System.Xml.Serialization;

namespace draretra.data.database
{
    /// <summary>
    /// A query whose rows are added to those of a from statement.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataQueryUnionStatement
    {
        #region Properties
        /// <summary>Gets or sets how the rows are added.</summary>
        public DbDataQueryUnionType Type { get; set; }

        /// <summary>Gets or sets the query giving the rows.</summary>
        public DbDataQueryAdvanced DataQuery { get; set; }
        #endregion
    }
}
