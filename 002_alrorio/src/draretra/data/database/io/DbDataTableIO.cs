using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using draretra.system.script;

namespace draretra.data.database.io
{
    /// <summary>
    /// How a table of a data module is exported to or imported from files: its keys and filter.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataTableIO
    {
        #region Properties
        /// <summary>Gets or sets the id.</summary>
        public string Id { get; set; }

        /// <summary>Gets or sets the data module of the table.</summary>
        public string DataModule { get; set; }

        /// <summary>Gets or sets the table.</summary>
        public string DataTable { get; set; }

        /// <summary>Gets or sets the primary keys.</summary>
        public List<DbIODataKeyFieldDefinition> PrimaryKeyFields { get; set; } = new List<DbIODataKeyFieldDefinition>();

        /// <summary>Gets or sets the secondary keys.</summary>
        public List<DbIODataKeyFieldDefinition> SecondaryKeyFields { get; set; } = new List<DbIODataKeyFieldDefinition>();

        /// <summary>Gets or sets the condition of the exported rows, or null.</summary>
        public DataExpression ExportWhereClause { get; set; }
        #endregion

        #region Methods
        /// <summary>Tells whether a column of the table is a primary key.</summary>
        public bool IsPrimaryTableFieldKey(string aColumn)
        {
            return IsTableFieldKey(PrimaryKeyFields, aColumn);
        }

        /// <summary>Tells whether a column of the table is a secondary key.</summary>
        public bool IsSecondaryTableFieldKey(string aColumn)
        {
            return IsTableFieldKey(SecondaryKeyFields, aColumn);
        }

        private static bool IsTableFieldKey(List<DbIODataKeyFieldDefinition> someKeys, string aColumn)
        {
            return someKeys != null && someKeys.Any(k => k.TableField != null
                && string.Equals(k.TableField.Name, aColumn, StringComparison.OrdinalIgnoreCase));
        }
        #endregion
    }
}
