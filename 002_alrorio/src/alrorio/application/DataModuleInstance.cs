/*
 * Holds a data module's name, its kind (database or file-system repository) and its connection
 * strings, keyed by the upper-cased kind name. Each constructor and each add or remove call reruns
 * UpdateInfo, which recomputes the cached instance and database names. For a database module,
 * UpdateInfo parses the OLEDB connection string. For a repository, it reads the path. When no
 * instance name is found, it falls back to the upper-cased machine name. The getters return those
 * cached values, so they reflect the most recent change.
 */
using System;
using System.Collections;

namespace alrorio.application
{
	public class DataModuleInstance
	{
		/// <summary>
		/// The upper-cased member name is the Hashtable key, so OleDb is stored as "OLEDB", the
		/// literal key that UpdateInfo looks up.
		/// </summary>
		public enum ConnectionStringKind
		{
			OleDb,
		}

		public enum DataModuleKind
		{
			DataBase,
			Repository
		}

		private DataModuleKind _kind;
		private Hashtable _connectionStrings;
		private string _dataModuleName = "";
		private string _instanceName = "";
		private string _databaseName = "";
		private string _path = "";

		public DataModuleInstance(string aDataModuleName, string aPath)
		{
			_dataModuleName = aDataModuleName;
			// Guarantees a trailing separator, so "C:\data" becomes "C:\data\" (on Windows). An empty path
			// throws here, since Substring starts at index -1.
			_path = (aPath.Substring(aPath.Length - 1, 1) == System.IO.Path.DirectorySeparatorChar.ToString()) ? aPath : aPath + System.IO.Path.DirectorySeparatorChar;
			_kind = DataModuleKind.Repository;
			_connectionStrings = new Hashtable();
			UpdateInfo();
		}

		/// <summary>
		/// Path stays "" and no connection string exists yet, so the instance name starts as the
		/// machine name and the database name as "". They change only after AddConnectionString.
		/// </summary>
		public DataModuleInstance(string aDataModuleName)
		{
			_dataModuleName = aDataModuleName;
			_kind = DataModuleKind.DataBase;
			_connectionStrings = new Hashtable();
			UpdateInfo();
		}

		public string Path
		{
			get { return _path; }
		}

		public DataModuleKind Kind
		{
			get { return _kind; }
		}

		public string DataModuleName
		{
			get { return _dataModuleName; }
		}

		/// <summary>
		/// The switch has only a default branch, so every kind is stored the same way. The entry is
		/// removed first because Hashtable.Add throws on a duplicate key, so a second call replaces
		/// the old string.
		/// </summary>
		public void AddConnectionString(ConnectionStringKind aKind, string aConnectionString)
		{
			switch (aKind)
			{
				default:
					RemoveConnectionString(aKind);
					_connectionStrings.Add(aKind.ToString().ToUpper(), aConnectionString);
					break;
			}
			UpdateInfo();
		}

		public void RemoveConnectionString(ConnectionStringKind aKind)
		{
			if (_connectionStrings.Contains(aKind.ToString().ToUpper()))
			{
				_connectionStrings.Remove(aKind.ToString().ToUpper());
			}
			UpdateInfo();
		}

		/// <summary>
		/// A missing kind yields "", never null.
		/// </summary>
		public string GetConnectionStringWithName(ConnectionStringKind aKind)
		{
			return _connectionStrings.Contains(aKind.ToString().ToUpper())
				? (string) _connectionStrings[aKind.ToString().ToUpper()]
				: "";
		}

		public string GetDatabaseName()
		{
			return _databaseName;
		}

		public string GetInstanceName()
		{
			return _instanceName;
		}

		/// <summary>
		/// Reads from aStart up to the next ';', or to the end when none follows. For "Data
		/// Source=HOST1;Initial Catalog=Sales", starting after "Initial Catalog=" gives "Sales".
		/// The value keeps its original casing because only the key search is upper-cased.
		/// </summary>
		private static string ReadValue(string aConnectionString, int aStart)
		{
			int end = aConnectionString.IndexOf(';', aStart);
			return aConnectionString.Substring(aStart, (end > -1 ? end : aConnectionString.Length) - aStart);
		}

		private void UpdateInfo()
		{
			// The locals restart empty on every run, so removing a connection string clears values
			// derived from it.
			string dataSource = "";
			string instanceName = "";
			string databaseName = "";
			switch (_kind)
			{
				case DataModuleKind.DataBase:
					if ((_connectionStrings.Count > 0) && (_connectionStrings.Contains("OLEDB")))
					{
						string connectionString = (string) _connectionStrings["OLEDB"];
						// Keys are matched without regard to case. With "Provider=X;Data
						// Source=HOST1;Initial Catalog=Sales", dataSource becomes "HOST1" and
						// instanceName becomes "Sales". The first occurrence of a key wins.
						if (connectionString.ToUpper().IndexOf("DATA SOURCE=") > -1)
						{
							int start = connectionString.ToUpper().IndexOf("DATA SOURCE=") + "DATA SOURCE=".Length;
							dataSource = ReadValue(connectionString, start);
						}
						if (connectionString.ToUpper().IndexOf("INITIAL CATALOG=") > -1)
						{
							int start = connectionString.ToUpper().IndexOf("INITIAL CATALOG=") + "INITIAL CATALOG=".Length;
							instanceName = ReadValue(connectionString, start);
						}
						// A database name is set only for these two data-source markers: the USER
						// ID value in the first case, the DATABASE value in the second. Any other
						// source leaves it "".
						if (dataSource.ToUpper().Contains("ORACLE"))
						{
							if (connectionString.ToUpper().IndexOf("USER ID=") > -1)
							{
								int start = connectionString.ToUpper().IndexOf("USER ID=") + "USER ID=".Length;
								databaseName = ReadValue(connectionString, start);
							}
						}
						else if ((dataSource.ToUpper().Contains("SYNEVEX.TOOLS.ODBC")) && (connectionString.ToUpper().IndexOf("DATABASE=") > -1))
						{
							int start = connectionString.ToUpper().IndexOf("DATABASE=") + "DATABASE=".Length;
							databaseName = ReadValue(connectionString, start);
						}
					}
					break;
				case DataModuleKind.Repository:
					// For "C:\work\data\" the segment between the drive's backslash and the next
					// backslash is taken, giving "work"; the search starts after index 2, which is
					// the drive's own backslash.
					if (_path.Contains(@":\") && (_path.IndexOf('\\', 3) > -1))
					{
						instanceName = _path.Substring(3, _path.IndexOf('\\', 3) - 3);
					}
					break;
			}
			if (instanceName == "")
			{
				instanceName = Environment.MachineName.ToUpper();
			}
			_instanceName = instanceName;
			_databaseName = databaseName;
		}
	}
}
