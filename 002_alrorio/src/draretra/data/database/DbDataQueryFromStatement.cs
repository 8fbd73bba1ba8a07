using System.Collections.Generic;
using System.Xml.Serialization;

namespace draretra.data.database
{
    /// <summary>
    /// A from statement: joined tables, with an optional union query.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataQueryFromStatement
    {
        #region Properties
        /// <summary>Gets or sets the tables and how each is joined.</summary>
        public List<DbDataQueryJointureStatement> JointureStatements { get; set; } = new List<DbDataQueryJointureStatement>();

        /// <summary>Gets or sets the union query, or null.</summary>
        public DbDataQueryUnionStatement UnionStatement { get; set; }
        #endregion
    }
}
