using System.Xml.Serialization;
using draretra.system.script;

namespace draretra.data.database
{
    /// <summary>
    /// A data query with where, group by and having clauses.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataQueryAdvanced : DbDataQuery
    {
        #region Properties
        /// <summary>Gets or sets the where condition, or null.</summary>
        public DataExpression WhereClause { get; set; }

        /// <summary>Gets or sets the grouping, or null.</summary>
        public DbDataQueryGroupByStatement GroupByClause { get; set; }

        /// <summary>Gets or sets the having condition, or null.</summary>
        public DataExpression HavingClause { get; set; }
        #endregion
    }
}
