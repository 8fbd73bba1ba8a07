/*
 * Turns an information reference into an object by reading XML from the source its DataSourceKind
 * names and deserializing it with XmlSerializer into the requested type. The source can be a file
 * path expanded through a script interpreter or an inline string. It can also be the first row of
 * an OLE DB query whose column holds either the XML itself or the path of an XML file. Query logs
 * are merged into the caller's task log, exceptions are caught and logged instead of thrown, and a
 * supplied connection manager is closed on the way out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using alrorio.database;

using draretra.data;
using draretra.data.database;
using draretra.data.information;
using draretra.system.script;
using draretra.system.tracking;

namespace alrorio.data
{
	public static class InformationReferenceLoader
	{
		#region Methods
		/// <summary>
		/// Returns null for a null reference, an unhandled kind, a missing file, a failed
		/// connection or query, an empty result set, or an exception. Only query errors and
		/// exceptions reach aTaskLog.
		/// </summary>
		public static object LoadReferedObject(InformationReference aInformationReference, Type aObjectType, TaskLog aTaskLog, ScriptInterpreter aScriptInterpreter = null, DbConnectionManager aDbConnectionManager = null, DbDataField aDbDataIdField = null, DbDataField aDbDataValueField = null)
		{
			Object l_ReferedObject = null;

			if (aInformationReference == null)
			{
				return null;
			}

			try
			{
				XmlSerializer l_Serializer = null;
				StreamReader l_StreamReader = null;
				StringReader l_StringReader = null;

				string l_FieldValue = "";
				
				switch (aInformationReference.DataSourceKind)
				{
					case DataSourceKind.SimpleFilePath:
						if (aInformationReference.FilePath != null)
						{
							// The stored path is an expression. Resolving it as AbsoluteFilePath
							// with the interpreter gives the physical path checked below, and a
							// missing file returns null without logging.
							string l_PhysicalFilePath = (new DataExpression(aInformationReference.FilePath)).GetValue(DataExpressionKind.AbsoluteFilePath, aScriptInterpreter);

							if (File.Exists(l_PhysicalFilePath))
							{
								l_Serializer = new XmlSerializer(aObjectType);
								using (l_StreamReader = new StreamReader(l_PhysicalFilePath))
								{
									l_ReferedObject = l_Serializer.Deserialize(XmlReader.Create(l_StreamReader));
								}
							}
						}
						break;
					case DataSourceKind.SimpleDataString:
						l_Serializer = new XmlSerializer(aObjectType);
						// A null DataString makes the StringReader constructor throw, and that
						// exception lands in the catch below.
						l_StringReader = new StringReader(aInformationReference.DataString);
						l_ReferedObject = l_Serializer.Deserialize(XmlReader.Create(l_StringReader));
						break;
					case DataSourceKind.OleDbDataField:
						l_FieldValue = "";
						if (aInformationReference.DataQuery != null && aDbConnectionManager != null)
						{

							// The connection is chosen by the query's data module. If opening
							// fails, its log is not merged and the result stays null.
							var openDataConnectionTask = aDbConnectionManager.OpenOleDbConnection_WithDataModule(aInformationReference.DataQuery.DataModule);
							
							if (!openDataConnectionTask.HasTaskErrorsOrExceptions())
							{
								OleDbDataReader l_DataReader = null;

								TaskLog l_QueryTaskLog = aDbConnectionManager.ExecuteDbDataQuery(aInformationReference.DataQuery, ref l_DataReader);
								aTaskLog.AddTaskResults(l_QueryTaskLog);
								// The check reads the query's own log, not the caller's.
								if (!l_QueryTaskLog.HasTaskErrorsOrExceptions() && l_DataReader.Read())
								{
									// Only the first row is read. A DBNull value becomes an empty
									// string, and deserializing that throws into the catch.
									l_FieldValue = l_DataReader[aInformationReference.DataFieldName].ToString();
									l_Serializer = new XmlSerializer(aObjectType);
									l_StringReader = new StringReader(l_FieldValue);
									l_ReferedObject = l_Serializer.Deserialize(XmlReader.Create(l_StringReader));
								}

								// The connection is closed here and again in finally, because a
								// manager was passed.
								aDbConnectionManager.CloseConnection();
							}
						}

						break;

					case DataSourceKind.OleDbFilePath:
						l_FieldValue = "";
						if (aInformationReference.DataQuery != null && aDbConnectionManager != null)
						{
							var openDataConnectionTask = aDbConnectionManager.OpenOleDbConnection_WithDataModule(aInformationReference.DataQuery.DataModule);

							if (!openDataConnectionTask.HasTaskErrorsOrExceptions())
							{
								OleDbDataReader l_DataReader = null;

								TaskLog l_QueryTaskLog = aDbConnectionManager.ExecuteDbDataQuery(aInformationReference.DataQuery, ref l_DataReader);
								aTaskLog.AddTaskResults(l_QueryTaskLog);
								
								if (!l_QueryTaskLog.HasTaskErrorsOrExceptions() && l_DataReader.Read())
								{
									// Here the column holds a file path, used as it stands without
									// expression expansion. A missing file returns null without
									// logging.
									l_FieldValue = l_DataReader[aInformationReference.DataFieldName].ToString();

									if (File.Exists(l_FieldValue))
									{
										l_Serializer = new XmlSerializer(aObjectType);
										using (l_StreamReader = new StreamReader(l_FieldValue))
										{
											l_ReferedObject = l_Serializer.Deserialize(XmlReader.Create(l_StreamReader));
										}
									}
								}
							}
						}

						break;

					case DataSourceKind.OleDbSingleline:
						l_FieldValue = "";
						// Requires both field descriptors. The rows come from DataQuery, and the
						// value column is found by aDbDataValueField.GetName().
						if (aInformationReference.DataQuery != null && aDbDataIdField != null && aDbDataValueField != null && aDbConnectionManager != null)
						{
							var openDataConnectionTask = aDbConnectionManager.OpenOleDbConnection_WithDataModule(aInformationReference.DataQuery.DataModule);

							if (!openDataConnectionTask.HasTaskErrorsOrExceptions())
							{
								OleDbDataReader l_DataReader = null;

								DbDataQuerySimple l_DbDataQuerySimple = new DbDataQuerySimple()
								{
									DataModule = aDbDataValueField.DataModule,
									Name = aDbDataValueField.Name,
									IdFields = new List<DbDataField> { aDbDataIdField }
								};

								TaskLog l_QueryTaskLog = aDbConnectionManager.ExecuteDbDataQuery(aInformationReference.DataQuery, ref l_DataReader);
								aTaskLog.AddTaskResults(l_QueryTaskLog);
								if (!l_QueryTaskLog.HasTaskErrorsOrExceptions() && l_DataReader.Read())
								{
									l_FieldValue = l_DataReader[aDbDataValueField.GetName()].ToString();
									l_Serializer = new XmlSerializer(aObjectType);
									l_StringReader = new StringReader(l_FieldValue);
									l_ReferedObject = l_Serializer.Deserialize(XmlReader.Create(l_StringReader));
								}
							}
						}
						break;
					default:
						break;
				}
			}

			catch (Exception e)
			{
				// Catches exceptions from every branch, including the XmlSerializer constructor
				// when the type is null. The method then returns null, because the object is
				// assigned only after a successful Deserialize.
				aTaskLog.AddTaskException(e, TaskResult.TaskResultCriticality.Error);
			}
			finally
			{
				// Runs for every kind, including kinds that never opened a connection.
				if (aDbConnectionManager != null)
				{
					aDbConnectionManager.CloseConnection();
				}
			}
			return l_ReferedObject;
		}
		#endregion
	}
}
