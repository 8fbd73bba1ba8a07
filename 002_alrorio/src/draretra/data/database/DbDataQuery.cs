using System.Collections.Generic;
using System.Xml.Serialization;
using draretra.system.script;

namespace draretra.data.database
{
    /// <summary>
    /// A query on the tables of a data module, built into SQL by the query builder.
    /// </summary>
    [XmlRoot("dbDataQuery", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlInclude(typeof(DbDataQuerySimple))]
    [XmlInclude(typeof(DbDataQueryAdvanced))]
    public abstract class DbDataQuery
    {
        #region Properties
        /// <summary>Gets or sets the name of the query.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the data module the query runs on.</summary>
        public string DataModule { get; set; }

        /// <summary>Gets or sets the main table.</summary>
        public string DataTable { get; set; }

        /// <summary>Gets or sets the condition that must be true for the query to run, or null.</summary>
        public DataExpression ExecutionCondition { get; set; }

        /// <summary>Gets or sets what the query does.</summary>
        public DbDataQueryType Type { get; set; }

        /// <summary>Gets or sets whether a select gives distinct rows only.</summary>
        public bool IsDistinct { get; set; }

        /// <summary>Gets or sets the most rows a select gives (-1 for no limit).</summary>
        public int Top { get; set; } = -1;

        /// <summary>Gets or sets the fields selected, set or inserted.</summary>
        public List<DbDataField> Fields { get; set; } = new List<DbDataField>();

        /// <summary>Gets or sets the from statements (the main table when empty).</summary>
        public List<DbDataQueryFromStatement> FromClause { get; set; } = new List<DbDataQueryFromStatement>();

        /// <summary>Gets or sets the sorting of the rows.</summary>
        public List<DbDataQueryOrderByStatement> OrderByStatements { get; set; } = new List<DbDataQueryOrderByStatement>();
        #endregion
    }
}
