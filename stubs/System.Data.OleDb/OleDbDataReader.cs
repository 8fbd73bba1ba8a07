// Stand-in for System.Data.OleDb (Windows only): reads rows through MySqlConnector.
using MySqlConnector;

namespace System.Data.OleDb
{
	/// <summary>
	/// Forward-only reader over the rows of a command.
	/// </summary>
	public sealed class OleDbDataReader
	{
		#region Constructors

		internal OleDbDataReader(MySqlDataReader aReader)
		{
			myReader = aReader;
		}

		#endregion

		#region Public methods

		/// <summary>Moves to the next row; false when there is none.</summary>
		public bool Read()
		{
			return myReader.Read();
		}

		/// <summary>The value of the named column in the current row (DBNull.Value for NULL).</summary>
		public object this[string aName]
		{
			get { return myReader[aName]; }
		}

		/// <summary>Closes the reader.</summary>
		internal void Close()
		{
			myReader.Close();
		}

		#endregion

		#region Private fields

		private readonly MySqlDataReader myReader;

		#endregion
	}
}
