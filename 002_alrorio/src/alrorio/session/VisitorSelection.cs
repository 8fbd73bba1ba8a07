/*
 * Keeps one visitor's selected objects in a table keyed by the upper-cased form "MODULE.OBJECT",
 * and stores them in a per-visitor Selection.xml under the platform folder. Every Add method
 * removes an entry with the same key before adding, so a later add replaces an earlier one instead
 * of throwing. Lookups get their key in one of three ways: built from a module and object name,
 * built from the current base module in the session manager's navigation, or passed in already
 * upper-cased. Save writes the selections grouped under each application module row of the
 * platform dataset. Load reads them back through the same Add path and reports its outcome in a
 * task log.
 */
using draretra.data.objects;
using alrorio.data.platform;
using draretra.system.script;
using draretra.system.tracking;
using alrorio.application;

namespace alrorio.session
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Xml;
	using System.Linq;
	
	/// <summary>
	/// Only the selection table is serialized; the visitor and session manager are marked
	/// NonSerialized, so a deserialized instance has them null and its file path comes back empty.
	/// </summary>
	[Serializable()]
	public class VisitorSelection
	{
		#region constructor variables section
		public enum SelectionMode
		{
			Request,
			Session
		}
		#endregion
		
		#region member variables section		
		[NonSerialized]
		private Visitor myVisitor;
		[NonSerialized]
		private SessionManager mySessionManager;
		/// <summary>
		/// Maps the upper-cased "MODULE.OBJECT" key to its VisitorSelectionObject; any method that
		/// looks up an entry must build that same form.
		/// </summary>
		private Hashtable mySelectionObjects = new Hashtable();
		#endregion
		
		#region constructors section
		/// <summary>
		/// With a null visitor no session manager is captured either, so the file path methods
		/// return an empty result.
		/// </summary>
		public VisitorSelection(Visitor aVisitor)
		{
			mySelectionObjects = new Hashtable();
			myVisitor = aVisitor;
			if (myVisitor!=null)
			{			
				mySessionManager = myVisitor.SessionManager;
			}	
		}
		#endregion
						
		#region properties section
		/// <summary>
		/// Returns the live table, not a copy; changes made through it bypass the key rules that
		/// the Add methods keep.
		/// </summary>
		public Hashtable SelectionObjects
		{
			get
			{
				return mySelectionObjects;
			}
		}
		#endregion
		
		#region functions section
	
		// ADD a VisitorSelectionObject
		public VisitorSelectionObject AddSelectionObject(string aApplicationModuleName, string aObjectName)
		{
			var lNewSelectionObject = new VisitorSelectionObject(aApplicationModuleName, aObjectName);
			// Removing first keeps Hashtable.Add, which throws on an existing key, from failing;
			// adding "Sales"/"Order" twice leaves one entry under "SALES.ORDER".
			this.RemoveSelectionObject(aApplicationModuleName, aObjectName);
			var lKeyName = (aApplicationModuleName + "." + aObjectName).ToUpper();
			mySelectionObjects.Add(lKeyName, lNewSelectionObject);
			return lNewSelectionObject;
		}
		
		/// <summary>
		/// Same as the two-name overload, but the new selection object is filled from the
		/// name/value rows of the table.
		/// </summary>
		public VisitorSelectionObject AddSelectionObject(string aApplicationModuleName, string aObjectName, string[][] aStringTable)
		{
			var lNewSelectionObject = new VisitorSelectionObject(aApplicationModuleName, aObjectName, aStringTable);
			this.RemoveSelectionObject(aApplicationModuleName, aObjectName);
			var lKeyName = (aApplicationModuleName + "." + aObjectName).ToUpper();
			mySelectionObjects.Add(lKeyName, lNewSelectionObject);
			return lNewSelectionObject;
		}
		
		/// <summary>
		/// Keeps the given date instead of the current time; Load uses this overload to restore
		/// saved entries.
		/// </summary>
		public VisitorSelectionObject AddSelectionObject(string aApplicationModuleName, string aObjectName, string aSelectionDate, string[][] aStringTable)
		{
			var lNewSelectionObject = new VisitorSelectionObject(aApplicationModuleName, aObjectName, aSelectionDate, aStringTable);
			this.RemoveSelectionObject(aApplicationModuleName, aObjectName);
			var lKeyName = (aApplicationModuleName + "." + aObjectName).ToUpper();
			mySelectionObjects.Add(lKeyName, lNewSelectionObject);
			return lNewSelectionObject;
		}

		/// <summary>
		/// Returns false when no entry has the key, so removing an absent selection is not an
		/// error.
		/// </summary>
		public bool RemoveSelectionObject(string aApplicationModuleName, string aObjectName)
		{	
			bool lResult = false;
			var lKeyName = (aApplicationModuleName + "." + aObjectName).ToUpper();
			if (mySelectionObjects.ContainsKey(lKeyName))
			{
				mySelectionObjects.Remove(lKeyName);
				lResult = true;
			}
			return lResult;
		}
		
		/// <summary>
		/// Builds &lt;platform folder&gt;Visitors/&lt;visitor id&gt;/Selection.xml; the folder path
		/// is joined without a separator, so it is expected to end with one. Returns an empty
		/// string when the session manager or the visitor is missing.
		/// </summary>
		private string GetSelectionFilePath()
		{
			var lResult = "";
			if ((mySessionManager != null) && (myVisitor != null))
			{
				lResult = mySessionManager.GetPlatformFolderPath() + @"Visitors/"+ myVisitor.Id + @"/Selection.xml";
			}
			return lResult;
		}
		
		public string GetSelectionFileFolder()
		{
			// Path.GetDirectoryName gives null for the empty string returned when there is no
			// session manager or visitor.
			return Path.GetDirectoryName(this.GetSelectionFilePath());
		}
		
		/// <summary>
		/// Scans every entry and copies the matching ones into a new table under their own GetKey
		/// value, which has the same form as the key they are stored under.
		/// </summary>
		public Hashtable GetSelectionObjectsOfApplicationModule(string aApplicationModuleName)
		{
			var lResult = new Hashtable();
			foreach (DictionaryEntry lEntry in mySelectionObjects)
			{
				VisitorSelectionObject lSelectionObject = default(VisitorSelectionObject);
				lSelectionObject = (VisitorSelectionObject)(lEntry.Value);					
				// Compared in upper case, the form in which the selection object stores the
				// module name.
				if (lSelectionObject.ApplicationModuleName==aApplicationModuleName.ToUpper())
				{
					lResult.Add(lSelectionObject.GetKey(), lSelectionObject);
				}
			}
			return lResult;
		}
		
		/// <summary>
		/// Returns the same live table as SelectionObjects.
		/// </summary>
		public Hashtable GetSelectionObjects()
		{
			return mySelectionObjects;
		}

		// GET a VisitorSelectionObject
		public VisitorSelectionObject GetSelectionObject(string aApplicationModuleName, string aObjectName)
		{
			VisitorSelectionObject lResult = default(VisitorSelectionObject);
		
			// Upper-cased like the Add key, so the lookup ignores the case of both names.
			var lKeyName = (aApplicationModuleName + "." + aObjectName).ToUpper();
			if (this.IsSelectionObjectExistsWithKeyName(lKeyName))
			{
				lResult = (VisitorSelectionObject)(mySelectionObjects[lKeyName]);
			}
			else
			{
				lResult = null;
			}
			return lResult;
		}

		public VisitorSelectionObject GetSelectionObjectWithName(string aObjectName)
		{
			VisitorSelectionObject lResult = default(VisitorSelectionObject);
			VisitorApplicationModule lCurrentBaseApplicationModule = default(VisitorApplicationModule);
			string lKeyName = "";				
			// The module comes from the session manager's current visitor, not from the visitor
			// this selection was built for; with no current base module the result stays null.
			lCurrentBaseApplicationModule = mySessionManager.CurrentVisitor.Navigation.CurrentBaseApplicationModule;
			if ((lCurrentBaseApplicationModule != null))
			{				
				lKeyName = (mySessionManager.CurrentVisitor.Navigation.CurrentBaseApplicationModule.Name + "." + aObjectName).ToUpper();
				if (this.IsSelectionObjectExistsWithKeyName(lKeyName))
				{
					lResult = (VisitorSelectionObject)(mySelectionObjects[lKeyName]);
				}
			}	
			return lResult;
		}		

		/// <summary>
		/// Returns null when the key is absent; the key goes through the same check as
		/// IsSelectionObjectExistsWithKeyName.
		/// </summary>
		public VisitorSelectionObject GetSelectionObjectWithKeyName(string aKeyName)
		{
			VisitorSelectionObject lResult = default(VisitorSelectionObject);
	
			if (this.IsSelectionObjectExistsWithKeyName(aKeyName))
			{
				lResult = (VisitorSelectionObject)(mySelectionObjects[aKeyName]);
			}
			else
			{
				lResult = null;
			}
			return lResult;
		}
		
		public bool IsSelectionObjectExists(string aApplicationModuleName, string aObjectName)
		{
			var lKeyName = (aApplicationModuleName + "." + aObjectName).ToUpper();
			return this.IsSelectionObjectExistsWithKeyName(lKeyName);
		}

		/// <summary>
		/// Returns false when the current visitor has no base application module; otherwise it
		/// checks under that module's name.
		/// </summary>
		public bool IsSelectionObjectExists(string aObjectName)
		{
			if (mySessionManager.CurrentVisitor.Navigation.CurrentBaseApplicationModule != null)
			{				
				return this.IsSelectionObjectExists(mySessionManager.CurrentVisitor.Navigation.CurrentBaseApplicationModule.Name, aObjectName);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The key is used as given, with no upper-casing, so callers must pass the stored
		/// "MODULE.OBJECT" form or the check fails.
		/// </summary>
		public bool IsSelectionObjectExistsWithKeyName(string aKeyName)
		{
			return mySelectionObjects.Contains(aKeyName);
		}
		
		/// <summary>
		/// Returns null when no entry has the key; the two methods below follow the same rule.
		/// </summary>
		public string SelectionObject_GetDate(string aApplicationModuleName, string aObjectName)
		{
			string lResult = null;				
			var lKeyName = (aApplicationModuleName + "." + aObjectName).ToUpper();
			if (this.IsSelectionObjectExistsWithKeyName(lKeyName))
			{
				lResult = this.GetSelectionObjectWithKeyName(lKeyName).Date;
			}	
			return lResult;
		}

		public ObjectDetail SelectionObject_GetObjectIdDetail(string aApplicationModuleName, string aObjectName)
		{
			ObjectDetail lResult = null;			
			var lKeyName = (aApplicationModuleName + "." + aObjectName).ToUpper();
			if (this.IsSelectionObjectExistsWithKeyName(lKeyName))
			{
				lResult = this.GetSelectionObjectWithKeyName(lKeyName).IdDetail;
			}	
			return lResult;
		}		
		
		public string SelectionObject_GetIdValue(string aApplicationModuleName, string aObjectName, string aIdName)
		{
			string lResult = null;
			var lKeyName = (aApplicationModuleName + "." + aObjectName).ToUpper();
			if (this.IsSelectionObjectExistsWithKeyName(lKeyName))
			{
				lResult = this.GetSelectionObjectWithKeyName(lKeyName).GetIdValue(aIdName);
			}				
			return lResult;
		}
		#endregion

		#region persistence section
		/// <summary>
		/// Restores saved selections from the visitor's Selection.xml and reports the outcome in a
		/// new task log built on the session manager's log.
		/// </summary>
		public TaskLog Load()
		{		
			string lApplicationModuleName = "";
			string lDate = "";
			string lEntityName = "";
			string lLabel = "";
			var lResult = new TaskLog(mySessionManager.TaskLog, TaskLog.LogMode.Unknown);
			Visitor lLogVisitor = mySessionManager.LogVisitor;
			// With no log visitor, or when the session is not logged in, the log is returned
			// without a description or result level and nothing is loaded.
			if (lLogVisitor == null)
			{
				return lResult;
			}
			bool lLoggedMode = mySessionManager.IsLogged;
			if (!lLoggedMode)
			{
				return lResult;
			}
			lResult.Task_SetGeneralProperties("", @"Load Visitor.Selection [" + myVisitor.Id + @"] from Visitor.Session [" + mySessionManager.LogVisitor.Id + @"]", "");
			string lFilePath = this.GetSelectionFilePath();
			// A missing file is not an error; the log then has no exceptions and is rated Ok.
			if (File.Exists(lFilePath))
			{
				try
				{
					PlatformDataset lPlatformDataset = mySessionManager.ApplicationManager.PlatformDataset;

					var lDoc = new XmlDocument();
					// With no resolver, the document loads without fetching external DTDs or
					// entities that the file refers to.
					lDoc.XmlResolver = null;
					lDoc.Load(lFilePath);
					
					lResult.AddTaskCheckpoint("Load XML document", TaskResult.TaskResultCriticality.None, mySessionManager.CurrentVisitor.Navigation.GetCurrentApplicationModuleName());
					XmlNodeList lXPathSelectNodeList = default(XmlNodeList);
				
					lXPathSelectNodeList = lDoc.SelectNodes("Selection");
				
					foreach (XmlNode lVisitorNode in lXPathSelectNodeList)
					{
						if (lVisitorNode.Attributes["ID"] != null)
						{
							// Only a root whose ID attribute, upper-cased, equals the platform
							// user's ID string is read, and the break stops after the first such
							// root.
							if (lVisitorNode.Attributes["ID"].InnerText.ToUpper() == myVisitor.PlatformUser.ID.ToString())
							{
								XmlNodeList lXPathSelectApplicationNodeList = lVisitorNode.SelectNodes("APPLICATIONMODULE");
				
								foreach (XmlNode lAPPLICATIONMODULE in lXPathSelectApplicationNodeList)
								{										
									lApplicationModuleName = "";
									if (lAPPLICATIONMODULE.Attributes["NAME"] != null)
									{
										lApplicationModuleName = lAPPLICATIONMODULE.Attributes["NAME"].InnerText;
									}

									// Modules no longer in the platform dataset are skipped along
									// with their objects; single quotes are doubled so a name that
									// contains a quote stays one string literal in the DataTable
									// filter.
									var lFilteredRows = lPlatformDataset.APPLICATIONMODULE.Select("NAME='" + lApplicationModuleName.Replace("'", "''") + "'");
									if (lFilteredRows.Count() > 0)
									{
										XmlNodeList lXPathSelectObjectNodesList = lAPPLICATIONMODULE.SelectNodes("OBJECT");
				
										foreach (XmlNode lObject in lXPathSelectObjectNodesList)
										{
											// A missing LABEL, NAME or SELECTIONDATE leaves that
											// value empty rather than failing.
											lEntityName = "";
											lDate = "";
											lLabel = "";
											// Reusing the list variable here does not disturb the
											// enclosing foreach, which already holds its own
											// enumerator.
											lXPathSelectObjectNodesList = lObject.SelectNodes("LABEL");
											if (lXPathSelectObjectNodesList.Count > 0)
											{
												lLabel = lXPathSelectObjectNodesList[0].InnerText;
											}
											if (lObject.Attributes["NAME"] != null)
											{
												lEntityName = lObject.Attributes["NAME"].InnerText;
											}
											lXPathSelectObjectNodesList = lObject.SelectNodes("SELECTIONDATE");
											if (lXPathSelectObjectNodesList.Count > 0)
											{
												lDate = lXPathSelectObjectNodesList[0].InnerText;
											}

											XmlNodeList lXPathSelectIDNodesList = lObject.SelectNodes("ID_VALUES/ID");
											// One two-element row per ID element, name first and
											// text second; <ID NAME="X">7</ID> becomes {"X","7"},
											// and an ID without NAME gets an empty name.
											string[][] lIdInfoArray = new string[lXPathSelectIDNodesList.Count][];
											
											var lIndex = 0;
											foreach (XmlNode lID in lXPathSelectIDNodesList)
											{
												lIdInfoArray[lIndex] = new string[2];

												if (lID.Attributes["NAME"] != null)
												{
													lIdInfoArray[lIndex][0] = lID.Attributes["NAME"].InnerText;
												}
												else
												{
													lIdInfoArray[lIndex][0] = "";
												}
												lIdInfoArray[lIndex][1] = lID.InnerText;
												lIndex += 1;
											}
											// Goes through the Add path, so for a module/object
											// pair repeated in the file only the last one is kept,
											// and entries already in memory with the same key are
											// replaced.
											VisitorSelectionObject lSelectionObject = this.AddSelectionObject(lApplicationModuleName, lEntityName, lDate, lIdInfoArray);
											lSelectionObject.Label = lLabel;

										}
									}
								}

								break;
							}
						}
					}					
				}
				catch (Exception lException)
				{
					// Any failure is logged as fatal; selections added before it stay in the
					// table.
					lResult.AddTaskException(lException, TaskResult.TaskResultCriticality.Fatal, mySessionManager.CurrentVisitor.Navigation.GetCurrentApplicationModuleName());
				}
			}
			
			// Ok means no exceptions and no errors; warnings alone do not lower it.
			lResult.SetResultLevel((!lResult.HasTaskExceptions() && !lResult.HasTaskErrors()) ? TaskResult.TaskResultLevel.Ok : TaskResult.TaskResultLevel.Error);

			// Parent task results are merged only for a fully clean run, with no warnings either.
			if ((!lResult.HasTaskExceptions() && !lResult.HasTaskErrors() && !lResult.HasTaskWarnings()))
			{
				mySessionManager.TaskLog.MergeParentTaskResults();
			}
			return lResult;
		}

		/// <summary>
		/// Writes all selections to the visitor's Selection.xml, replacing any existing file, and
		/// returns false on any exception without giving details.
		/// </summary>
		public bool Save()
		{
			bool lResult = false;
			try
			{		
				// Reached through the visitor's session manager rather than the field, so a null
				// visitor throws here and Save returns false.
				PlatformDataset lPlatformDataset = myVisitor.SessionManager.ApplicationManager.PlatformDataset;

				string lFilePath = this.GetSelectionFilePath();
		
				// Creates the Visitors/<id> folder on the first save.
				if (!Directory.Exists(Path.GetDirectoryName(lFilePath)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(lFilePath));
				}

				var lDoc = new XmlDocument();

				XmlElement lVisitorNode = lDoc.CreateElement("Selection", "");
				// Without a platform user the root gets no ID attribute, and Load, which needs a
				// matching ID, will not read the file back.
				if (myVisitor.PlatformUser != null)
				{
					lVisitorNode.SetAttribute("ID", (myVisitor.PlatformUser.ID).ToString());
				}
		
				// Every module row gets an element, even one with no selections; selections whose
				// module has no row are not written.
				foreach (PlatformDataset.APPLICATIONMODULERow lAPPLICATIONMODULEROW in lPlatformDataset.APPLICATIONMODULE)
				{
					XmlElement lAPPLICATIONMODULENode = (XmlElement)lVisitorNode.AppendChild(lDoc.CreateElement("APPLICATIONMODULE", ""));
					lAPPLICATIONMODULENode.SetAttribute("NAME", lAPPLICATIONMODULEROW.NAME);

					Hashtable lSelectionObjects = this.GetSelectionObjectsOfApplicationModule(lAPPLICATIONMODULEROW.NAME);
					foreach (DictionaryEntry lEntry in lSelectionObjects)
					{										
						VisitorSelectionObject lSelectionObject = (VisitorSelectionObject)(lEntry.Value);
				
						XmlElement lObjectNode = (XmlElement)lAPPLICATIONMODULENode.AppendChild(lDoc.CreateElement("OBJECT", ""));			
						lObjectNode.SetAttribute("NAME", lSelectionObject.EntityName);
				
						XmlElement lNODE = (XmlElement)lObjectNode.AppendChild(lDoc.CreateElement("SELECTIONDATE", ""));
						lNODE.AppendChild(lDoc.CreateTextNode(lSelectionObject.Date));

						lNODE = (XmlElement)lObjectNode.AppendChild(lDoc.CreateElement("LABEL", ""));
						lNODE.AppendChild(lDoc.CreateTextNode(lSelectionObject.Label));

						lNODE = (XmlElement)lObjectNode.AppendChild(lDoc.CreateElement("ID_VALUES", ""));

						// Add all ID attributes and values to new IDs element
						foreach (ObjectAttribute lAttribute in lSelectionObject.IdDetail.Attributes)
						{
							XmlElement lIDNode = (XmlElement)lNODE.AppendChild(lDoc.CreateElement("ID", ""));
							lIDNode.SetAttribute("NAME", lAttribute.Name);
							// Values are written in their script form; Load passes the text back
							// through AddObjectID, which adds it as KindScript.
							lIDNode.AppendChild(lDoc.CreateTextNode(lAttribute.GetStringValue(DataExpressionKind.Script)));
						}
					}
				}
		
				// The root is attached only once it is fully built, and it becomes the document
				// element that Load selects.
				lDoc.AppendChild(lVisitorNode);
				lDoc.Save(lFilePath);
				lResult = true;
			}
			catch
			{
				lResult = false;
			}			
			return lResult;
		}		
		#endregion

	}
}
