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

		internal OleDbCommand(MySqlCommand aCommand)
		{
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

		#endregion

		#region Public methods

		/// <summary>Runs the statement and returns the number of rows it changed.</summary>
		public int ExecuteNonQuery()
		{
			return Command.ExecuteNonQuery();
		}

		/// <summary>Runs the statement and returns the first column of the first row.</summary>
		public object ExecuteScalar()
		{
			return Command.ExecuteScalar();
		}

		/// <summary>Runs the statement and returns a reader over its rows.</summary>
		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(Command.ExecuteReader());
		}

		#endregion
	}
}
