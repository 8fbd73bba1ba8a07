/*
 * Keeps a single OLE DB connection and runs query objects against it. An OpenOleDbConnection_
 * method must succeed before any query or schema call, because they all use the shared
 * oleDbConnection field. Each Execute or Update method hands a DbDataQuerySimple or
 * DbDataQueryAdvanced to DbQueryBuilder to get SQL text, runs it with an OleDbCommand, and returns
 * the outcome in a TaskLog. That log is a child of the session's or application's log. The
 * remaining helpers read schema rowsets, copy rows, and write table rows to an XML string in the
 * format that UpdateDataTableFromXml reads back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using draretra.data.database;
using draretra.system.script;
using draretra.system.tracking;
using alrorio.application;
using alrorio.session;

namespace alrorio.database
{
	/// <summary>
	/// The connection and query methods report failures through the returned TaskLog. The provider
	/// lookups and the schema, row and XML helpers have no try block, so their exceptions reach the
	/// caller.
	/// </summary>
	public class DbConnectionManager
	{
		#region Constructors

		/// <summary>
		/// With no managers, every TaskLog built here has no parent. GetApplicationManager is then
		/// null, so no results are ever merged upward.
		/// </summary>
		public DbConnectionManager()
		{
			dbQueryBuilder = new DbQueryBuilder(this);
		}

		public DbConnectionManager(ApplicationManager aApplicationManager)
		{
			applicationManager = aApplicationManager;
			dbQueryBuilder = new DbQueryBuilder(this);
		}

		/// <summary>
		/// A null session is accepted; applicationManager then stays null and the instance behaves
		/// like one built with the default constructor.
		/// </summary>
		public DbConnectionManager(SessionManager aSessionManager)
		{
			sessionManager = aSessionManager;
			if (aSessionManager != null)
			{
				applicationManager = sessionManager.ApplicationManager;
			}
			dbQueryBuilder = new DbQueryBuilder(this);
		}

		#endregion
		
		#region Public methods
		
		public ApplicationManager GetApplicationManager()
		{
			return (applicationManager);
		}
		
		public SessionManager GetSessionManager()
		{
			return (sessionManager);
		}

		public DbQueryBuilder GetDbQueryBuilder()
		{
			return (dbQueryBuilder);
		}

		/// <summary>
		/// Returns DB_PROVIDER_UNSUPPORTED for a null name or when there is no application manager.
		/// Otherwise the data module's OLE DB connection string is fetched, upper-cased and
		/// trimmed, then classified by GetProviderOfConnectionString.
		/// </summary>
		public DbProvider GetDatabaseProviderOfDataModule(string aDataModuleName)
		{
			DbProvider databaseProvider;
			string datamoduleInstanceConnectionString;

			if (aDataModuleName == null)
			{
				return (DbProvider.DB_PROVIDER_UNSUPPORTED);
			}

			if (applicationManager == null)
			{
				return (DbProvider.DB_PROVIDER_UNSUPPORTED);
			}

			databaseProvider = DbProvider.DB_PROVIDER_UNSUPPORTED;
			if (databaseProvider == DbProvider.DB_PROVIDER_UNSUPPORTED)
			{
				datamoduleInstanceConnectionString = applicationManager.GetDataModuleInstanceStringConnection(aDataModuleName, DataModuleInstance.ConnectionStringKind.OleDb).ToUpper().Trim();
				databaseProvider = GetProviderOfConnectionString(datamoduleInstanceConnectionString);
			}

			return (databaseProvider);
		}

		/// <summary>
		/// The first matching check wins. For example, "Provider=MSDAORA;Data Source=X" fails the
		/// ODBC, OLEDB, MSDASQL and SQLOLEDB tests and matches "ORA", giving DB_PROVIDER_ORACLE.
		/// "Provider=Microsoft.Jet.OLEDB.4.0" gives DB_PROVIDER_OLEDB. A null string throws at
		/// ToUpper.
		/// </summary>
		public DbProvider GetProviderOfConnectionString(string aConnectionString)
		{
			DbProvider databaseProvider;

			databaseProvider = DbProvider.DB_PROVIDER_UNSUPPORTED;
			// Matching is done on upper-case text, and the order of the checks matters: SQLOLEDB
			// strings are left to the SQL Server checks.
			aConnectionString = aConnectionString.ToUpper().Trim();

			// ODBC
			if (aConnectionString.ToUpper().Contains("ODBC"))
			{
				databaseProvider = DbProvider.DB_PROVIDER_ODBC;
			}
			// OLEDB (includes Excel)
			else if (aConnectionString.ToUpper().Contains("OLEDB") & !aConnectionString.Contains("SQLOLEDB"))
			{
				databaseProvider = DbProvider.DB_PROVIDER_OLEDB;
			}
			// MySql
			else if (aConnectionString.ToUpper().Contains("MSDASQL"))
			{
				databaseProvider = DbProvider.DB_PROVIDER_MYSQL;
			}
			// SQL Server
			else if (aConnectionString.ToUpper().Contains("SQLOLEDB") & aConnectionString.Contains("8.0"))
			{
				databaseProvider = DbProvider.DB_PROVIDER_MSSQL;
			}
			// SQL Server
			else if (aConnectionString.ToUpper().Contains("SQLOLEDB") & aConnectionString.Contains("9.0"))
			{
				databaseProvider = DbProvider.DB_PROVIDER_MSSQL_2005;
			}
			// Oracle
			else if (aConnectionString.ToUpper().Contains("ORA"))
			{
				databaseProvider = DbProvider.DB_PROVIDER_ORACLE;
			}

			return (databaseProvider);
		}
	
		/// <summary>
		/// Runs a statement that returns no rows and records the affected-row count in the log. A
		/// null query, or a false ExecutionCondition, returns an empty log without touching the
		/// connection.
		/// </summary>
		public TaskLog ExecuteDbDataNonQuery(DbDataQuery aDbDataQuery)
		{
			string query;
			TaskLog taskLog;
			OleDbCommand oleDbCommand;
			
			query = "";
			taskLog = null;
			// The session's log is preferred as parent over the application's; with neither, the
			// log stands alone.
			if (sessionManager != null)
			{
				taskLog = new TaskLog(sessionManager.TaskLog);
			}
			else if (applicationManager != null)
			{
				taskLog = new TaskLog(applicationManager.TaskLog);
			}
			else
			{
				taskLog = new TaskLog();
			}

			if (aDbDataQuery == null)
			{
				return (taskLog);
			}
			// The condition is evaluated as a boolean expression. Any result other than "TRUE",
			// compared case-insensitively, skips the query silently.
			if ((aDbDataQuery.ExecutionCondition != null) && (aDbDataQuery.ExecutionCondition.GetValue(DataExpressionKind.BOOLEAN, sessionManager?.ScriptInterpreter, null).ToUpper() != "TRUE"))
			{
				return (taskLog);
			}

			// The field is null only if no open method has ever run. CloseConnection leaves it
			// set, so a closed connection passes this test and fails at execution instead.
			if (oleDbConnection == null)
			{
				taskLog.AddTaskError(TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "DbConnectionManager - ExecuteDbDataQuery(): dbConnection is null");
			}
			else
			{
				oleDbCommand = null;
				try
				{
					if (aDbDataQuery is DbDataQuerySimple)
					{
						taskLog.AddTaskResults(dbQueryBuilder.BuildQuery((DbDataQuerySimple)aDbDataQuery, out query));
					}
					else if (aDbDataQuery is DbDataQueryAdvanced)
					{
						taskLog.AddTaskResults(dbQueryBuilder.BuildQuery((DbDataQueryAdvanced)aDbDataQuery, out query));
					}

					oleDbCommand = oleDbConnection.CreateCommand();
					// Errors returned by BuildQuery were added to the log above, so a query that
					// failed to build is never sent.
					if (!taskLog.HasTaskErrorsOrExceptions())
					{
						// Custom query
						oleDbCommand.CommandText = query;
						oleDbCommand.CommandType = CommandType.Text;
						// The count returned by ExecuteNonQuery is stored as the string attribute
						// EXEC_RESULT on the task detail.
						taskLog.Task.Detail.AddAttribute("EXEC_RESULT", oleDbCommand.ExecuteNonQuery().ToString(), draretra.data.objects.ObjectAttributeValueType.ATTRIBUTE_VALUE_TYPE_STRING);
					}
				}
				catch (Exception anException)
				{
					// The message carries the SQL text, which is still "" when the exception
					// happens before BuildQuery fills it.
					taskLog.AddTaskException(anException, TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "DbConnectionManager - ExecuteDbDataQuery(): Error while executing the query:" + query + " -> \n");
				}
			}

			// Results are merged into the parent log only after the application has finished
			// loading, and only when there is at least one error, exception or warning.
			if ((GetApplicationManager() != null) && (GetApplicationManager().IsLoadCompleted) && taskLog.HasTaskErrorsOrExceptionsOrWarnings())
			{
				taskLog.MergeParentTaskResults();
			}

			return (taskLog);
		}

		/// <summary>
		/// On success aOleDbDataReader receives an open reader that the caller owns and must close.
		/// On any skip or failure the caller's variable keeps whatever it held before.
		/// </summary>
		public TaskLog ExecuteDbDataQuery(DbDataQuery aDbDataQuery, ref OleDbDataReader aOleDbDataReader)
		{
			string query;
			TaskLog taskLog;
			OleDbCommand oleDbCommand;

			query = "";
			taskLog = null;
			if (sessionManager != null)
			{
				taskLog = new TaskLog(sessionManager.TaskLog);
			}
			else if (applicationManager != null)
			{
				taskLog = new TaskLog(applicationManager.TaskLog);
			}
			else
			{
				taskLog = new TaskLog();
			}

			if (aDbDataQuery == null)
			{
				return (taskLog);
			}
			// The condition is evaluated through sessionManager's interpreter, or none without a
			// session.
			if ((aDbDataQuery.ExecutionCondition != null) && (aDbDataQuery.ExecutionCondition.GetValue(DataExpressionKind.BOOLEAN, sessionManager?.ScriptInterpreter, null).ToUpper() != "TRUE"))
			{
				return (taskLog);
			}

			if (oleDbConnection == null)
			{
				taskLog.AddTaskError(TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "DbConnectionManager - ExecuteDbDataQuery(): dbConnection is null");
			}
			else
			{
				oleDbCommand = null;
				try
				{
					oleDbCommand = oleDbConnection.CreateCommand();

					if (aDbDataQuery is DbDataQuerySimple)
					{
						// The results of BuildQuery are kept in the log, so a build error stops
						// execution at the check below.
						taskLog.AddTaskResults(dbQueryBuilder.BuildQuery((DbDataQuerySimple)aDbDataQuery, out query));
					}
					else if (aDbDataQuery is DbDataQueryAdvanced)
					{
						taskLog.AddTaskResults(dbQueryBuilder.BuildQuery((DbDataQueryAdvanced)aDbDataQuery, out query));
					}

					if (!taskLog.HasTaskErrorsOrExceptions())
					{
						// Custom query
						oleDbCommand.CommandText = query;
						oleDbCommand.CommandType = CommandType.Text;
						// The reader reads over the shared connection, so that connection must
						// stay open until the caller has finished reading.
						aOleDbDataReader = oleDbCommand.ExecuteReader();
					}
				}
				catch (Exception anException)
				{
					taskLog.AddTaskException(anException, TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "DbConnectionManager - ExecuteDbDataQuery(): Error while executing the query:" + query + " -> \n");
				}
			}

			if ((GetApplicationManager() != null) && (GetApplicationManager().IsLoadCompleted) && taskLog.HasTaskErrorsOrExceptionsOrWarnings())
			{
				taskLog.MergeParentTaskResults();
			}

			return (taskLog);
		}

		/// <summary>
		/// This overload does not check aDbDataQuery for null and does not evaluate
		/// ExecutionCondition; it builds and runs the query directly.
		/// </summary>
		public TaskLog ExecuteDbDataQuery(DbDataQuery aDbDataQuery, ref DataSet aDataSet)
		{
			string query;
			TaskLog taskLog;
			OleDbCommand oleDbCommand;
			OleDbDataAdapter oleDbDataAdapter;

			query = "";
			taskLog = null;
			if (sessionManager != null)
			{
				taskLog = new TaskLog(sessionManager.TaskLog);
			}
			else if (applicationManager != null)
			{
				taskLog = new TaskLog(applicationManager.TaskLog);
			}
			else
			{
				taskLog = new TaskLog();
			}

			if (oleDbConnection == null)
			{
				taskLog.AddTaskError(TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "DbConnectionManager - ExecuteDbDataQuery(): dbConnection is null");
			}
			else
			{
				oleDbCommand = null;
				oleDbDataAdapter = null;
				try
				{
					oleDbCommand = oleDbConnection.CreateCommand();
					
					if (aDbDataQuery is DbDataQuerySimple)
					{
						taskLog.AddTaskResults(dbQueryBuilder.BuildQuery((DbDataQuerySimple)aDbDataQuery, out query));
					}
					else if (aDbDataQuery is DbDataQueryAdvanced)
					{
						taskLog.AddTaskResults(dbQueryBuilder.BuildQuery((DbDataQueryAdvanced)aDbDataQuery, out query));
					}

					if (!taskLog.HasTaskErrorsOrExceptions())
					{
						// Custom query
						oleDbCommand.CommandText = query;
						oleDbCommand.CommandType = CommandType.Text;
						oleDbDataAdapter = new OleDbDataAdapter();
						oleDbDataAdapter.SelectCommand = oleDbCommand;
						// A fresh DataSet replaces the caller's only when the query was sent, so
						// earlier contents are discarded rather than added to. The rows land in
						// the table named "TABLE1".
						aDataSet = new DataSet();
						oleDbDataAdapter.Fill(aDataSet, "TABLE1");
					}
				}
				catch (Exception anException)
				{
					taskLog.AddTaskException(anException, TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "DbConnectionManager - ExecuteDbDataQuery(): Error while executing the query:" + query + " -> \n");
				}
			}

			if ((GetApplicationManager() != null) && (GetApplicationManager().IsLoadCompleted) && taskLog.HasTaskErrorsOrExceptionsOrWarnings())
			{
				taskLog.MergeParentTaskResults();
			}

			return (taskLog);
		}

		public TaskLog GetIndentity(ref long aId)
		{
			string query;
			TaskLog taskLog;
			OleDbCommand oleDbCommand;

			query = "";
			taskLog = null;
			if (sessionManager != null)
			{
				taskLog = new TaskLog(sessionManager.TaskLog);
			}
			else if (applicationManager != null)
			{
				taskLog = new TaskLog(applicationManager.TaskLog);
			}
			else
			{
				taskLog = new TaskLog();
			}

			if (oleDbConnection == null)
			{
				taskLog.AddTaskError(TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "DbConnectionManager - ExecuteDbDataQuery(): dbConnection is null");
			}
			else
			{
				oleDbCommand = null;
				try
				{
					oleDbCommand = oleDbConnection.CreateCommand();
					oleDbCommand.CommandText = "SELECT @@IDENTITY";
					oleDbCommand.CommandType = CommandType.Text;
					// The scalar is parsed as a long, as aId is.
					aId = long.Parse(oleDbCommand.ExecuteScalar().ToString());
				}
				catch (Exception anException)
				{
					// query is never assigned in this method, so the logged message has no SQL
					// text.
					taskLog.AddTaskException(anException, TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "DbConnectionManager - ExecuteDbDataQuery(): Error while executing the query:" + query + " -> \n");
				}
			}

			if ((GetApplicationManager() != null) && (GetApplicationManager().IsLoadCompleted) && taskLog.HasTaskErrorsOrExceptionsOrWarnings())
			{
				taskLog.MergeParentTaskResults();
			}

			return (taskLog);
		}
	
		/// <summary>
		/// Fills the caller's table rather than a new one, and runs without evaluating
		/// ExecutionCondition. Fill adds the fetched rows; when aDataTable has a primary key, rows
		/// with a matching key are refreshed instead of duplicated.
		/// </summary>
		public TaskLog UpdateDataTable(DbDataQuery aDbDataQuery, DataTable aDataTable)
		{
			string query;
			TaskLog taskLog;
			OleDbCommand oleDbCommand;
			OleDbDataAdapter oleDbDataAdapter;

			query = "";
			taskLog = null;
			if (sessionManager != null)
			{
				taskLog = new TaskLog(sessionManager.TaskLog);
			}
			else if (applicationManager != null)
			{
				taskLog = new TaskLog(applicationManager.TaskLog);
			}
			else
			{
				taskLog = new TaskLog();
			}

			// A null table returns an empty log before the connection is checked.
			if (aDataTable == null)
			{
				return (taskLog);
			}

			if (oleDbConnection == null)
			{
				taskLog.AddTaskError(TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "DbConnectionManager - ExecuteDbDataQuery(): dbConnection is null");
			}
			else
			{
				oleDbCommand = null;
				oleDbDataAdapter = null;
				try
				{
					oleDbCommand = oleDbConnection.CreateCommand();
					
					if (aDbDataQuery is DbDataQuerySimple)
					{
						taskLog.AddTaskResults(dbQueryBuilder.BuildQuery((DbDataQuerySimple)aDbDataQuery, out query));
					}
					else if (aDbDataQuery is DbDataQueryAdvanced)
					{
						taskLog.AddTaskResults(dbQueryBuilder.BuildQuery((DbDataQueryAdvanced)aDbDataQuery, out query));
					}

					if (!taskLog.HasTaskErrorsOrExceptions())
					{
						// Custom query
						oleDbCommand.CommandText = query;
						oleDbCommand.CommandType = CommandType.Text;
						oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
						oleDbDataAdapter.Fill(aDataTable);
					}
				}
				catch (Exception anException)
				{
					taskLog.AddTaskException(anException, TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "DbConnectionManager - ExecuteDbDataQuery(): Error while executing the query:" + query + " -> \n");
				}
			}

			if ((GetApplicationManager() != null) && (GetApplicationManager().IsLoadCompleted) && taskLog.HasTaskErrorsOrExceptionsOrWarnings())
			{
				taskLog.MergeParentTaskResults();
			}

			return (taskLog);
		}
		
		/// <summary>
		/// Returns column names in definition order. Any exception from the schema call, including
		/// one on a connection never opened, is left to propagate.
		/// </summary>
		public List<string> GetTableColumns(string aDataModuleName, string aOwnerName, string aTableName)
		{
			DataTable tableColumns;
			List<string> tableColumnsNames;

			tableColumns = GetTableColumnsDataTable(aDataModuleName, aOwnerName, aTableName);
			tableColumnsNames = new List<string>();
			if (tableColumns != null)
			{
				// The schema rowset is sorted by ORDINAL_POSITION, so names come in the table's
				// column order rather than the provider's row order.
				foreach (DataRow row in tableColumns.Rows.Cast<DataRow>().OrderBy(e => e["ORDINAL_POSITION"]).ToList())
				{
					tableColumnsNames.Add(row["COLUMN_NAME"].ToString());
				}
			}
			return (tableColumnsNames);
		}

		/// <summary>
		/// The OLE DB Columns restrictions are catalog, schema, table and column. aDataModuleName
		/// is passed as the catalog, and a null entry means no restriction on that part.
		/// </summary>
		public DataTable GetTableColumnsDataTable(string aDataModuleName, string aOwnerName, string aTableName)
		{
			return (oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { aDataModuleName, aOwnerName, aTableName, null }));
		}

		/// <summary>
		/// Names come in the provider's row order.
		/// </summary>
		public List<string> GetTables(string aDataModuleName, string aOwnerName)
		{
			DataTable tables;
			List<string> tableNames;

			tables = GetTableDataTable(aDataModuleName, aOwnerName);
			tableNames = new List<string>();
			if (tables != null)
			{
				foreach (DataRow row in tables.Rows)
				{
					tableNames.Add(row["TABLE_NAME"].ToString());
				}
			}
			return (tableNames);
		}

		public DataTable GetTableDataTable(string aDataModuleName, string aOwnerName)
		{
			// The fourth restriction is the table type; leaving it null returns every type the
			// provider lists, such as views alongside tables.
			return (oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { aDataModuleName, aOwnerName, null, null }));
		}

		public DataTable GetPrimaryKeysTable(string aDataModuleName, string aOwnerName, string aTableName)
		{
			return (oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { aDataModuleName, aOwnerName, aTableName }));
		}

		/// <summary>
		/// Copies the values of each of the source row's columns, matched by name, into a new row
		/// of aDataTable. The target must have every source column name, or the indexer throws.
		/// Target-only columns keep their defaults. The new row is not added to aDataTable; the
		/// caller must add it to Rows.
		/// </summary>
		public DataRow CloneDataRow(DataRow aDataRow, DataTable aDataTable)
		{
			DataRow newRow;

			if ((aDataRow == null) | (aDataTable == null))
			{
				return (null);
			}
			newRow = aDataTable.NewRow();
			foreach (DataColumn dataColumn in aDataRow.Table.Columns)
			{
				newRow[dataColumn.ColumnName] = aDataRow[dataColumn.ColumnName];
			}
			return (newRow);
		}
		
		/// <summary>
		/// Wraps one value in an element named aObjectName, which is not escaped. For example,
		/// ("PRICE", 12.5d) gives "&lt;PRICE&gt;12.5&lt;/PRICE&gt;". A string such as a&lt;b gives
		/// "&lt;NAME&gt;\"a&amp;lt;b\"&lt;/NAME&gt;".
		/// </summary>
		public string GetObjectToXml(string aObjectName, object aObject)
		{
			string returnedString;
			IFormatProvider enUsCulture;

			returnedString = "";
			enUsCulture = new CultureInfo("en-US", true);

			returnedString = returnedString + "<" + aObjectName + ">";
			// DBNull gives an empty element. A plain null is not DBNull, so it reaches GetType and
			// throws.
			if (aObject != DBNull.Value)
			{
				if (aObject.GetType() == Type.GetType("System.DateTime"))
				{
					returnedString = returnedString + ((DateTime)aObject).ToString("yyyy-MM-dd HH:mm:ss");
				}
				else if (aObject.GetType() == Type.GetType("System.String"))
				{
					// Strings are XML-escaped and wrapped in double quotes.
					returnedString = returnedString + "\"" + new XText(aObject.ToString()).ToString() + "\"";
				}
				else if (aObject.GetType() == Type.GetType("System.Single"))
				{
					// The en-US culture keeps '.' as the decimal separator whatever the machine's
					// culture, matching the parsing in UpdateDataTableFromXml.
					returnedString = returnedString + Convert.ToString((float)aObject, enUsCulture);
				}
				else if (aObject.GetType() == Type.GetType("System.Double"))
				{
					returnedString = returnedString + Convert.ToString((double)aObject, enUsCulture);
				}
				else if (aObject.GetType() == Type.GetType("System.Decimal"))
				{
					returnedString = returnedString + Convert.ToString((decimal)aObject, enUsCulture);
				}
				else
				{
					returnedString = returnedString + aObject.ToString();
				}
			}
			returnedString = returnedString + "</" + aObjectName + ">";
			return (returnedString);
		}
		
		/// <summary>
		/// Produces one element named after the table, one ROW element per row, and one upper-cased
		/// element per column. The format is chosen by the column's DataType, not the value's
		/// runtime type. For example, a table ORDERS with Id 3 and Name A&amp;B gives
		/// "&lt;ORDERS&gt;&lt;ROW&gt;&lt;ID&gt;3&lt;/ID&gt;&lt;NAME&gt;\"A&amp;amp;B\"&lt;/NAME&gt;&lt;/ROW&gt;&lt;/ORDERS&gt;".
		/// </summary>
		public string GetDataTableToXml(DataTable aDataTable, bool aIsFiltered)
		{
			string returnedString;
			IFormatProvider enUsCulture;

			returnedString = "";
			enUsCulture = new CultureInfo("en-US", true);

			returnedString = returnedString + "<" + aDataTable.TableName + ">";
			foreach (DataRow dataRow in aDataTable.Rows)
			{
				returnedString = returnedString + "<ROW>";
				foreach (DataColumn dataColumn in aDataTable.Columns)
				{
					// When aIsFiltered is true, the four listed columns are still emitted, but
					// only as self-closing elements without their values.
					if (!aIsFiltered || (dataColumn.ColumnName.ToUpper() != "BFLSTS" && dataColumn.ColumnName.ToUpper() != "CNVRT64" && dataColumn.ColumnName.ToUpper() != "BFMPAO" && dataColumn.ColumnName.ToUpper() != "BFMURA"))
					{
						returnedString = returnedString + "<" + dataColumn.ColumnName.ToUpper() + ">";
						// DBNull gives an empty element, which UpdateDataTableFromXml reads back
						// as DBNull.
						if (dataRow[dataColumn.ColumnName] == DBNull.Value)
						{
							returnedString = returnedString + "";
						}
						else if (dataColumn.DataType == Type.GetType("System.DateTime"))
						{
							returnedString = returnedString + ((DateTime)dataRow[dataColumn.ColumnName]).ToString("yyyy-MM-dd HH:mm:ss");
						}
						else if (dataColumn.DataType == Type.GetType("System.String"))
						{
							returnedString = returnedString + "\"" + new XText(dataRow[dataColumn.ColumnName].ToString()).ToString() + "\"";
						}
						else if (dataColumn.DataType == Type.GetType("System.Single"))
						{
							returnedString = returnedString + Convert.ToString((float)dataRow[dataColumn.ColumnName], enUsCulture);
						}
						else if (dataColumn.DataType == Type.GetType("System.Double"))
						{
							returnedString = returnedString + Convert.ToString((double)dataRow[dataColumn.ColumnName], enUsCulture);
						}
						else if (dataColumn.DataType == Type.GetType("System.Decimal"))
						{
							returnedString = returnedString + Convert.ToString((decimal)dataRow[dataColumn.ColumnName], enUsCulture);
						}
						else
						{
							returnedString = returnedString + dataRow[dataColumn.ColumnName].ToString();
						}
						returnedString = returnedString + "</" + dataColumn.ColumnName.ToUpper() + ">";
					}
					else
					{
						returnedString = returnedString + "<" + dataColumn.ColumnName.ToUpper() + "/>";
					}
				}
				returnedString = returnedString + "</ROW>";
			}
			returnedString = returnedString + "</" + aDataTable.TableName + ">";

			return (returnedString);
		}
	
		/// <summary>
		/// Reads rows in the format GetDataTableToXml writes into the table aTableName of aDataSet.
		/// It returns silently when either argument is null or the table is missing. Malformed XML
		/// or an unparsable value throws out of this method; there is no TaskLog here.
		/// </summary>
		public void UpdateDataTableFromXml(string aXmlString, DataSet aDataSet, string aTableName, bool aIsAppend)
		{
			string nodeString;
			DataTable newDataTable;
			IFormatProvider enUsCulture;
			XDocument xmlDocument;
			IEnumerable<XElement> rowNodes;
			DataRow newRow;
			XElement columnNode;

			if (aXmlString == null | aDataSet == null)
			{
				return;
			}
			if (aDataSet.Tables[aTableName] == null)
			{
				return;
			}			

			// Rows are built in a clone of the target table's schema and merged afterwards, so a
			// parse failure partway through leaves the target table as it was.
			newDataTable = aDataSet.Tables[aTableName].Clone();
			enUsCulture = new CultureInfo("en-US", true);

			if (aXmlString != "")
			{
				xmlDocument = XDocument.Parse(aXmlString, LoadOptions.PreserveWhitespace);
				// Only ROW elements whose parent is named like the table, compared
				// case-insensitively, are taken. Matches can lie at any depth under the root.
				rowNodes = xmlDocument.Root.Descendants("ROW").Where(e => e.Parent.Name.ToString().ToUpper() == aTableName.ToUpper());
				foreach (XElement rowNode in rowNodes)
				{
					newRow = newDataTable.NewRow();
					foreach (DataColumn dataColumn in newDataTable.Columns)
					{
						// XML names are case-sensitive, so the element must be spelled exactly as
						// the upper-cased column name. A column with no element keeps its default
						// value in the new row.
						columnNode = rowNode.Descendants(dataColumn.ColumnName.ToUpper()).FirstOrDefault();
						if (columnNode != null)
						{
							nodeString = columnNode.Value;
							// This also covers the self-closing elements written for filtered
							// columns, whose Value is "".
							if (nodeString == "")
							{
								newRow[dataColumn.ColumnName] = DBNull.Value;
							}
							else if (dataColumn.DataType == Type.GetType("System.DateTime"))
							{
								newRow[dataColumn.ColumnName] = DateTime.ParseExact(nodeString, "yyyy-MM-dd HH:mm:ss", enUsCulture);
							}
							else if (dataColumn.DataType == Type.GetType("System.Single"))
							{
								newRow[dataColumn.ColumnName] = float.Parse(nodeString, enUsCulture);
							}
							else if (dataColumn.DataType == Type.GetType("System.Double"))
							{
								newRow[dataColumn.ColumnName] = double.Parse(nodeString, enUsCulture);
							}
							else if (dataColumn.DataType == Type.GetType("System.Decimal"))
							{
								newRow[dataColumn.ColumnName] = decimal.Parse(nodeString, enUsCulture);
							}
							else
							{
								// Strings and all other types are stored as the element text, less
								// the quotes GetDataTableToXml adds around strings.
								newRow[dataColumn.ColumnName] = (dataColumn.DataType == typeof(string) && nodeString.Length >= 2 && nodeString.StartsWith("\"") && nodeString.EndsWith("\"")) ? nodeString.Substring(1, nodeString.Length - 2) : nodeString;
							}
						}
					}
					newDataTable.Rows.Add(newRow);
				}
			}
			// When not appending, the target table is emptied once the XML has been read; an empty
			// aXmlString then leaves it empty.
			if (!aIsAppend)
			{
				aDataSet.Tables[aTableName].Clear();
			}
			// Merge adds the parsed rows. When the table has a primary key, a row with an existing
			// key updates that row instead of adding a second one.
			aDataSet.Merge(newDataTable);
		}
		
		/// <summary>
		/// Returns the text of the first element below the root whose name matches aNodeName
		/// case-insensitively, or null when there is none. Value includes all nested text, and the
		/// quotes that GetObjectToXml puts around strings are not removed. For example,
		/// "&lt;R&gt;&lt;NAME&gt;\"x\"&lt;/NAME&gt;&lt;/R&gt;" gives "\"x\"" for "name".
		/// </summary>
		public string GetXmlNodeValue(string aNodeName, string aXmlString)
		{
			XDocument xmlDocument;
			XElement node;
			
			if (aXmlString == "")
			{
				return (null);
			}

			xmlDocument = XDocument.Parse(aXmlString, LoadOptions.PreserveWhitespace);
			// Descendants excludes the root, so the root's own name never matches.
			node = xmlDocument.Root.Descendants().Where(e => e.Name.ToString().ToUpper() == aNodeName.ToUpper()).FirstOrDefault();
			if (node != null)
			{
				return (node.Value);
			}
			return (null);
		}

		#endregion

		#region Proprietes privees

		/// <summary>
		/// Null when the instance was built without managers; data-module lookups then cannot run.
		/// </summary>
		private ApplicationManager applicationManager;
		private SessionManager sessionManager;
		private DbQueryBuilder dbQueryBuilder;
		/// <summary>
		/// The single connection shared by every query and schema method. It is replaced, not
		/// reused, each time an open method runs.
		/// </summary>
		private OleDbConnection oleDbConnection;
	
		#endregion

		#region Public methods

		/// <summary>
		/// Opens the connection configured for the data module. The outcome is reported only in the
		/// returned log; nothing is thrown.
		/// </summary>
		public TaskLog OpenOleDbConnection_WithDataModule(string aDataModuleName)
		{
			string connectionString;
			TaskLog taskLog;

			taskLog = null;
			if (sessionManager != null)
			{
				taskLog = new TaskLog(sessionManager.TaskLog);
			}
			else if (applicationManager != null)
			{
				taskLog = new TaskLog(applicationManager.TaskLog);
			}
			else
			{
				taskLog = new TaskLog();
			}

			connectionString = "";
			try
			{
				// An open connection is closed before the field is overwritten, so the previous
				// connection is not left open once it is no longer referenced.
				if ((oleDbConnection != null) && (oleDbConnection.State != ConnectionState.Closed))
				{
					oleDbConnection.Close();
				}
				// Without an application manager this throws a NullReferenceException, which is
				// logged like any other open failure.
				connectionString = applicationManager.GetDataModuleInstanceStringConnection(aDataModuleName, DataModuleInstance.ConnectionStringKind.OleDb);
				oleDbConnection = new OleDbConnection(connectionString);
				// If Open throws, the field already holds the new unopened connection, so later
				// calls pass the null checks and fail when they execute.
				oleDbConnection.Open();
			}
			catch (Exception anException)
			{
				taskLog.AddTaskException(anException, TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "Dbconnexionmanager - openOleDbConnection_WithDataModule(): Error while opening the OleDb connection : <" + aDataModuleName + ">" + " -> \n");
			}

			if ((GetApplicationManager() != null) && (GetApplicationManager().IsLoadCompleted) && taskLog.HasTaskErrorsOrExceptionsOrWarnings())
			{
				taskLog.MergeParentTaskResults();
			}

			return (taskLog);
		}

		/// <summary>
		/// Same sequence as OpenOleDbConnection_WithDataModule, with the caller supplying the full
		/// OLE DB connection string. The string is not included in the log message.
		/// </summary>
		public TaskLog OpenOleDbConnection_WithConnectionString(string aConnectionString)
		{
			TaskLog taskLog;

			taskLog = null;
			if (sessionManager != null)
			{
				taskLog = new TaskLog(sessionManager.TaskLog);
			}
			else if (applicationManager != null)
			{
				taskLog = new TaskLog(applicationManager.TaskLog);
			}
			else
			{
				taskLog = new TaskLog();
			}

			try
			{
				if ((oleDbConnection != null) && (oleDbConnection.State != ConnectionState.Closed))
				{
					oleDbConnection.Close();
				}
				oleDbConnection = new OleDbConnection(aConnectionString);
				oleDbConnection.Open();
			}
			catch (Exception anException)
			{
				taskLog.AddTaskException(anException, TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "Dbconnexionmanager - openOleDbConnection_WithConnectionString(): Error while opening the OleDb connection" + " -> \n");
			}

			if ((GetApplicationManager() != null) && (GetApplicationManager().IsLoadCompleted) && taskLog.HasTaskErrorsOrExceptionsOrWarnings())
			{
				taskLog.MergeParentTaskResults();
			}

			return (taskLog);
		}
		
		/// <summary>
		/// Closes the connection but keeps the object in the field. Closing an already closed
		/// OleDbConnection does nothing, so repeated calls are allowed.
		/// </summary>
		public TaskLog CloseConnection()
		{
			TaskLog taskLog;

			taskLog = null;
			if (sessionManager != null)
			{
				taskLog = new TaskLog(sessionManager.TaskLog);
			}
			else if (applicationManager != null)
			{
				taskLog = new TaskLog(applicationManager.TaskLog);
			}
			else
			{
				taskLog = new TaskLog();
			}

			try
			{
				if (oleDbConnection != null)
				{
					oleDbConnection.Close();
				}
			}
			catch (Exception anException)
			{
				taskLog.AddTaskException(anException, TaskResult.TaskResultCriticality.CRITICALITY_CRITICAL, "", "Dbconnexionmanager - closeConnection(): Error while closing the connection : -> \n");
			}

			if ((GetApplicationManager() != null) && (GetApplicationManager().IsLoadCompleted) && taskLog.HasTaskErrorsOrExceptionsOrWarnings())
			{
				taskLog.MergeParentTaskResults();
			}

			return (taskLog);
		}
		
		#endregion
	}
}
