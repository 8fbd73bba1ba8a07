// Stand-in for System.Data.OleDb (Windows only): the schema rowsets alrorio asks for.
using System;

namespace System.Data.OleDb
{
	/// <summary>
	/// Names the schema rowsets that OleDbConnection.GetOleDbSchemaTable returns.
	/// </summary>
	public sealed class OleDbSchemaGuid
	{
		#region Public fields

		/// <summary>Tables; restrictions: catalog, schema, table name, table type.</summary>
		public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");

		/// <summary>Columns; restrictions: catalog, schema, table name, column name.</summary>
		public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");

		/// <summary>Primary keys; restrictions: catalog, schema, table name.</summary>
		public static readonly Guid Primary_Keys = new Guid("c8b5224c-5cf3-11ce-ade5-00aa0044773d");

		#endregion
	}
}
