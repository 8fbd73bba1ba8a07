// Stand-in for System.Data.OleDb (Windows only): opens the MySQL form of the OLE DB connection
// string (Provider=MSDASQL) on MariaDB through MySqlConnector.
using System.Collections.Generic;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OleDb
{
	/// <summary>
	/// A connection given by an OLE DB connection string.
	/// </summary>
	public sealed class OleDbConnection
	{
		#region Constructors

		/// <summary>
		/// Reads Provider, Data Source/Server, Port, Initial Catalog/Database, User ID/Uid and
		/// Password/Pwd; throws NotSupportedException for a provider other than MSDASQL.
		/// </summary>
		public OleDbConnection(string aConnectionString)
		{
			DbConnectionStringBuilder lOleDb = new DbConnectionStringBuilder { ConnectionString = aConnectionString };
			string lProvider = GetValue(lOleDb, "Provider");
			if (!lProvider.ToUpperInvariant().StartsWith("MSDASQL"))
			{
				throw new NotSupportedException("OLE DB provider '" + lProvider + "' is not served here: only MSDASQL (MySQL, on MariaDB).");
			}
			MySqlConnectionStringBuilder lMySql = new MySqlConnectionStringBuilder
			{
				Server = GetValue(lOleDb, "Data Source", "Server"),
				Database = GetValue(lOleDb, "Initial Catalog", "Database"),
				UserID = GetValue(lOleDb, "User ID", "Uid"),
				Password = GetValue(lOleDb, "Password", "Pwd"),
			};
			if (GetValue(lOleDb, "Port") != "")
			{
				lMySql.Port = uint.Parse(GetValue(lOleDb, "Port"));
			}
			myConnection = new MySqlConnection(lMySql.ConnectionString);
		}

		#endregion

		#region Properties

		/// <summary>The reader of the last ExecuteReader, open until the next command runs.</summary>
		internal OleDbDataReader OpenReader { get; set; }

		/// <summary>Whether the connection is open.</summary>
		public ConnectionState State
		{
			get { return myConnection.State; }
		}

		#endregion

		#region Public methods

		/// <summary>Opens the connection.</summary>
		public void Open()
		{
			myConnection.Open();
		}

		/// <summary>Closes the connection (and its open reader); closing a closed one does nothing.</summary>
		public void Close()
		{
			myConnection.Close();
		}

		/// <summary>A new command on this connection.</summary>
		public OleDbCommand CreateCommand()
		{
			return new OleDbCommand(this, myConnection.CreateCommand());
		}

		/// <summary>
		/// The rows of a schema rowset from information_schema, filtered by aRestrictions
		/// (catalog = database, the current one when null; schema ignored, MariaDB has no owners;
		/// then table name and, for Tables, table type or, for Columns, column name).
		/// </summary>
		public DataTable GetOleDbSchemaTable(Guid aSchema, object[] aRestrictions)
		{
			if (!mySchemaQueries.TryGetValue(aSchema, out string[] lQuery))
			{
				throw new NotSupportedException("OLE DB schema rowset " + aSchema + " is not served here.");
			}
			CloseOpenReader();
			MySqlCommand lCommand = myConnection.CreateCommand();
			List<string> lConditions = new List<string>();
			for (int t = 0; t < lQuery.Length - 1; t++)
			{
				object lValue = (aRestrictions != null && t < aRestrictions.Length) ? aRestrictions[t] : null;
				if (lValue != null && lValue != DBNull.Value && lValue.ToString() != "" && lQuery[t + 1] != null)
				{
					lConditions.Add(lQuery[t + 1] + " = @r" + t);
					lCommand.Parameters.AddWithValue("@r" + t, lValue.ToString());
				}
				else if (t == 0)
				{
					lConditions.Add("TABLE_SCHEMA = DATABASE()");
				}
			}
			lCommand.CommandText = string.Format(lQuery[0], string.Join(" AND ", lConditions));
			DataTable lTable = new DataTable();
			new MySqlDataAdapter(lCommand).Fill(lTable);
			return lTable;
		}

		/// <summary>Closes the reader left open by the last ExecuteReader, if any.</summary>
		internal void CloseOpenReader()
		{
			OpenReader?.Close();
			OpenReader = null;
		}

		#endregion

		#region Private methods

		private static string GetValue(DbConnectionStringBuilder aBuilder, params string[] aKeys)
		{
			foreach (string tKey in aKeys)
			{
				if (aBuilder.TryGetValue(tKey, out object lValue))
				{
					return lValue.ToString();
				}
			}
			return "";
		}

		#endregion

		#region Private fields

		private readonly MySqlConnection myConnection;

		// Per rowset: the query ({0} = conditions), then the column each restriction filters
		// (null: not filtered). ORDER BY uses positions, since names there would mean the aliases.
		private static readonly Dictionary<Guid, string[]> mySchemaQueries = new Dictionary<Guid, string[]>
		{
			[OleDbSchemaGuid.Tables] = new[] {
				"SELECT TABLE_SCHEMA AS TABLE_CATALOG, CAST(NULL AS CHAR) AS TABLE_SCHEMA, TABLE_NAME, IF(TABLE_TYPE = 'BASE TABLE', 'TABLE', TABLE_TYPE) AS TABLE_TYPE"
				+ " FROM information_schema.TABLES WHERE {0} ORDER BY 4, 1, 3",
				"TABLE_SCHEMA", null, "TABLE_NAME", "IF(TABLE_TYPE = 'BASE TABLE', 'TABLE', TABLE_TYPE)" },
			[OleDbSchemaGuid.Columns] = new[] {
				"SELECT TABLE_SCHEMA AS TABLE_CATALOG, CAST(NULL AS CHAR) AS TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION"
				+ " FROM information_schema.COLUMNS WHERE {0} ORDER BY 1, 3, 5",
				"TABLE_SCHEMA", null, "TABLE_NAME", "COLUMN_NAME" },
			[OleDbSchemaGuid.Primary_Keys] = new[] {
				"SELECT TABLE_SCHEMA AS TABLE_CATALOG, CAST(NULL AS CHAR) AS TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION AS ORDINAL, CONSTRAINT_NAME AS PK_NAME"
				+ " FROM information_schema.KEY_COLUMN_USAGE WHERE CONSTRAINT_NAME = 'PRIMARY' AND {0} ORDER BY 1, 3, 5",
				"TABLE_SCHEMA", null, "TABLE_NAME" },
		};

		#endregion
	}
}
