using System.Xml.Serialization;
using draretra.data.objects;
using draretra.system.script;

namespace draretra.data.database
{
    /// <summary>
    /// A field of a data query: a column of a table (or all its columns), or a value, with an alias.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbDataField
    {
        #region Properties
        /// <summary>Gets or sets the name of the column (a script when IsNameAsScript is set).</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the name the field takes in the result.</summary>
        public string Alias { get; set; }

        /// <summary>Gets or sets the data module of the table.</summary>
        public string DataModule { get; set; }

        /// <summary>Gets or sets the table of the column.</summary>
        public string DataTable { get; set; }

        /// <summary>Gets or sets the alias the table has in the query.</summary>
        public string DataTableAlias { get; set; }

        /// <summary>Gets or sets whether the field stands for all the columns of the table.</summary>
        public bool IsAll { get; set; }

        /// <summary>Gets or sets whether the column is the global (per language) column.</summary>
        public bool IsGlobal { get; set; }

        /// <summary>Gets or sets whether the name is a script giving the column name.</summary>
        public bool IsNameAsScript { get; set; }

        /// <summary>Gets or sets the size of the column (-1 for none).</summary>
        public int Size { get; set; } = -1;

        /// <summary>Gets or sets the value of the field, or null for the column itself.</summary>
        public DataExpression Value { get; set; }

        /// <summary>Gets or sets what the value holds; a text value (the default) is written into the query as it is.</summary>
        public ObjectAttributeValueType ValueType { get; set; } = ObjectAttributeValueType.text;
        #endregion

        #region Methods
        /// <summary>Gets the name of the field in a result row: its alias, else its name.</summary>
        public string GetName()
        {
            return string.IsNullOrEmpty(Alias) ? Name : Alias;
        }

        /// <summary>Gets a copy with its own value expression.</summary>
        public DbDataField Clone()
        {
            DbDataField lClone = (DbDataField)MemberwiseClone();
            if (Value != null)
            {
                lClone.Value = new DataExpression(Value.Script);
            }
            return lClone;
        }
        #endregion
    }
}
