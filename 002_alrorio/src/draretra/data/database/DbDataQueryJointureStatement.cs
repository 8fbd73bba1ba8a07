using System.Xml.Serialization;
using draretra.system.script;

namespace draretra.data.database
{
    /// <summary>
    /// A table of a from statement and how it is joined.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataQueryJointureStatement
    {
        #region Properties
        /// <summary>Gets or sets how the table is joined.</summary>
        public DbDataQueryJointureType Type { get; set; }

        /// <summary>Gets or sets the data module of the table.</summary>
        public string DataModule { get; set; }

        /// <summary>Gets or sets the table.</summary>
        public string DataTable { get; set; }

        /// <summary>Gets or sets the alias of the table in the query.</summary>
        public string DataTableAlias { get; set; }

        /// <summary>Gets or sets the join condition.</summary>
        public DataExpression Condition { get; set; }
        #endregion
    }
}
