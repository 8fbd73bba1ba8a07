using System.Xml.Serialization;

namespace draretra.data.database.io
{
    /// <summary>
    /// A key of a table IO definition: the field in the file and the field in the table.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DbIODataKeyFieldDefinition
    {
        #region Properties
        /// <summary>Gets or sets the field written to the file.</summary>
        public DbDataField FileField { get; set; }

        /// <summary>Gets or sets the field of the table.</summary>
        public DbDataField TableField { get; set; }
        #endregion
    }
}
