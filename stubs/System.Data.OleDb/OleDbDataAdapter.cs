// Stand-in for System.Data.OleDb (Windows only): fills tables through MySqlConnector.
using MySqlConnector;

namespace System.Data.OleDb
{
	/// <summary>
	/// Fills DataSets and DataTables with the rows of its select command.
	/// </summary>
	public sealed class OleDbDataAdapter
	{
		#region Constructors

		/// <summary>An adapter whose SelectCommand is set later.</summary>
		public OleDbDataAdapter()
		{
		}

		/// <summary>An adapter reading through aSelectCommand.</summary>
		public OleDbDataAdapter(OleDbCommand aSelectCommand)
		{
			SelectCommand = aSelectCommand;
		}

		#endregion

		#region Properties

		/// <summary>The command whose rows Fill reads.</summary>
		public OleDbCommand SelectCommand { get; set; }

		#endregion

		#region Public methods

		/// <summary>Adds the rows to the table aTableName of aDataSet (made when missing); returns their count.</summary>
		public int Fill(DataSet aDataSet, string aTableName)
		{
			SelectCommand.Connection.CloseOpenReader();
			return new MySqlDataAdapter(SelectCommand.Command).Fill(aDataSet, aTableName);
		}

		/// <summary>Adds the rows to aDataTable, updating rows of the same primary key; returns their count.</summary>
		public int Fill(DataTable aDataTable)
		{
			SelectCommand.Connection.CloseOpenReader();
			return new MySqlDataAdapter(SelectCommand.Command).Fill(aDataTable);
		}

		#endregion
	}
}
