// Stand-in for System.Data.OleDb (Windows only): runs SQL through MySqlConnector.
using MySqlConnector;

namespace System.Data.OleDb
{
	/// <summary>
	/// An SQL statement run on an OleDbConnection.
	/// </summary>
	public sealed class OleDbCommand
	{
		#region Constructors

		internal OleDbCommand(OleDbConnection aConnection, MySqlCommand aCommand)
		{
			Connection = aConnection;
			Command = aCommand;
		}

		#endregion

		#region Properties

		/// <summary>The SQL text.</summary>
		public string CommandText
		{
			get { return Command.CommandText; }
			set { Command.CommandText = value; }
		}

		/// <summary>How CommandText is read.</summary>
		public CommandType CommandType
		{
			get { return Command.CommandType; }
			set { Command.CommandType = value; }
		}

		internal MySqlCommand Command { get; }

		internal OleDbConnection Connection { get; }

		#endregion

		#region Public methods

		/// <summary>Runs the statement and returns the number of rows it changed.</summary>
		public int ExecuteNonQuery()
		{
			Connection.CloseOpenReader();
			return Command.ExecuteNonQuery();
		}

		/// <summary>Runs the statement and returns the first column of the first row.</summary>
		public object ExecuteScalar()
		{
			Connection.CloseOpenReader();
			return Command.ExecuteScalar();
		}

		/// <summary>
		/// Runs the statement and returns a reader over its rows; the reader stays open until the
		/// next command on the connection runs (OLE DB would open a second connection for it).
		/// </summary>
		public OleDbDataReader ExecuteReader()
		{
			Connection.CloseOpenReader();
			return Connection.OpenReader = new OleDbDataReader(Command.ExecuteReader());
		}

		#endregion
	}
}
