/*
 * Defines an XML-serializable contact definition and a manager that turns lists of such
 * definitions into concrete recipients. GetDistinctBasicUserContacts evaluates each definition's
 * fields as script expressions. Custom definitions are copied out directly; the other kinds are
 * resolved through the session manager's primary-contact lookups, and the resulting contact rows
 * are merged without repeating a contact id. GetUserContactsFromDbQuery builds User or
 * UserWorkgroup definitions from the rows of a database query. When there is no session manager,
 * it opens its own connection through the application manager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.Xml.Serialization;
using alrorio.data.session;
using draretra.data.database;
using draretra.system.script;
using draretra.system.tracking;
using alrorio.application;
using alrorio.database;

namespace alrorio.session {
	#region UserContact
	[XmlRoot(ElementName="userContact", 
		IsNullable=false, 
		Namespace="http://www.w3.org/2001/galdevio.xsd")]
	[XmlType("UserContact",
		Namespace="http://www.w3.org/2001/galdevio.xsd")]
	public class UserContact {
		#region Fields
		private string _name = "";
		private string _id = "";	 
		/// <summary>
		/// -1 marks a contact that is not tied to a platform user; only rows resolved from the
		/// database set a real user id here.
		/// </summary>
		private long _userId = -1;
		/// <summary>
		/// A definition deserialized without a kind attribute keeps this default and is therefore
		/// treated as Custom.
		/// </summary>
		private UserContactKind _kind = UserContactKind.Custom;		
		private string _email = "";		
		private string _smsPhone = "";		
		private string _vocalPhone = "";		
		#endregion
		#region Constructor
		public UserContact() {
		}
		#endregion
		#region Property
		[XmlElement("name")]
		public string Name { 
			get { return _name; } 
			set { _name = value; } 
		}
		[XmlElement("userId")]
		public long UserId { 
			get { return _userId; } 
			set { _userId = value; } 
		}
		[XmlElement("id")]
		public string Id { 
			get { return _id; } 
			set { _id = value; } 
		}
		[XmlAttribute("kind")]
		public UserContactKind Kind { 
			get { return _kind; } 
			set { _kind = value; } 
		}
		[XmlElement("email")]
		public string Email { 
			get { return _email; } 
			set { _email = value; } 
		}
		[XmlElement("smsPhone")]
		public string SmsPhone { 
			get { return _smsPhone; } 
			set { _smsPhone = value; } 
		}
		[XmlElement("vocalPhone")]
		public string VocalPhone { 
			get { return _vocalPhone; } 
			set { _vocalPhone = value; } 
		}
		#endregion
	}
	#endregion
	
	public class UserContactDirectoryManager {
		#region Fields
		//this._applicationManager is allowed to be null when this._sessionManager isn't
		private ApplicationManager _applicationManager;
		//this._sessionManager is allowed to be null
		private SessionManager _sessionManager;
		#endregion
		#region Constructor
		/// <summary>
		/// With only an application manager, definitions of kind Contact, User, UserWorkgroup and
		/// Domain resolve to nothing, and database queries use a fresh connection manager.
		/// </summary>
		public UserContactDirectoryManager(ApplicationManager aApplicationManager) {
			this._applicationManager = aApplicationManager;
		}
		public UserContactDirectoryManager(SessionManager aSessionManager) {
			this._sessionManager = aSessionManager;
			// A null session manager leaves both fields null.
			if (aSessionManager != null)
				this._applicationManager = aSessionManager.ApplicationManager;
		}
		#endregion
		#region GetDistinctBasicUserContacts
		/// <summary>
		/// Expands each definition into concrete recipients; a contact comes once, however many
		/// definitions reach it. Without a session manager only Custom definitions produce output.
		/// A null list throws.
		/// </summary>
		public List<UserContact> GetDistinctBasicUserContacts(
			List<UserContact> someUserContacts, 
			ScriptInterpreter aScriptInterpreter, 
			TaskLog aTaskLog
		) {
			List<UserContact> result = new List<UserContact>();
			foreach (UserContact aUserContact in someUserContacts) {
				List<SessionDataset.PLATFORMUSERCONTACTRow> aContactRowList = null;
				// Only the Custom branch fills this object; the row loop below replaces it with a
				// fresh instance for each row.
				UserContact anEvaluatedUserContact = new UserContact();
				switch(aUserContact.Kind) {
					case UserContactKind.Contact:
						if (this._sessionManager != null) {							
							// A non-empty Id takes precedence over Name. If the evaluated Id is
							// not an integer, TryParse fails, Name is not tried, the row list
							// stays null and the definition adds nothing.
							if (aUserContact.Id != "") {
								long anIntId = -1;								
								if (long.TryParse(
									new DataExpression(
										aUserContact.Id
									).GetValue(
										DataExpressionKind.STRING, 
										aScriptInterpreter
									),
									out anIntId
								))
									aContactRowList = this._sessionManager.GetPrimaryContactsWhereId(
										anIntId
									);
							} else if (aUserContact.Name != "")
								aContactRowList = this._sessionManager.GetPrimaryContactsWhereName(
									new DataExpression(aUserContact.Name).
									GetValue(DataExpressionKind.STRING, 
										aScriptInterpreter)
								);
						}
						break;
					case UserContactKind.User:
						if (this._sessionManager != null) {
							if (aUserContact.Id != "") {
								long anIntId = -1;								
								if (long.TryParse(
									new DataExpression(
										aUserContact.Id
									).GetValue(
										DataExpressionKind.STRING, 
										aScriptInterpreter
									),
									out anIntId
								))
									aContactRowList = this._sessionManager.GetPrimaryContactsWhereUserWithId(
										anIntId
									);
							} else if (aUserContact.Name != "")
								aContactRowList = this._sessionManager.GetPrimaryContactsWhereUserWithLogin(
									new DataExpression(aUserContact.Name).
									GetValue(DataExpressionKind.STRING, 
										aScriptInterpreter)
								);
						}
						break;
					case UserContactKind.UserWorkgroup:
						if (this._sessionManager != null) {							
							if (aUserContact.Id != "") {
								long anIntId = -1;								
								if (long.TryParse(
									new DataExpression(
										aUserContact.Id
									).GetValue(
										DataExpressionKind.STRING,
										aScriptInterpreter
									),
									out anIntId
								)) {
									// Unlike the Contact and User branches, the workgroup name
									// below is passed as written, without expression evaluation.
									aContactRowList = this._sessionManager.GetPrimaryContactsWhereUserWorkgroupsWithId(
										anIntId
									);
								}
							} else if (aUserContact.Name != "")
								aContactRowList = this._sessionManager.GetPrimaryContactsWhereUserWorkgroupsWithName(
									aUserContact.Name
								);
						}
						break;
					case UserContactKind.Domain:
						// The domain name is also passed as written; only the Id goes through
						// expression evaluation.
						if ( this._sessionManager != null) {
							if (aUserContact.Id != "") {
								long anIntId = -1;
								if (long.TryParse(
									new DataExpression(
										aUserContact.Id
									).GetValue(
										DataExpressionKind.STRING,
										aScriptInterpreter
									),
									out anIntId
								))
									aContactRowList = this._sessionManager.GetPrimaryContactsWhereUserWithDomainId(
										anIntId
									);
							} else if (aUserContact.Name != "")
								aContactRowList = this._sessionManager.GetPrimaryContactsWhereUserWithDomainName(
									aUserContact.Name
								);
						}
						break;
					case UserContactKind.Custom:
						// Each field is evaluated independently as a string expression, so a
						// Custom entry can be fully computed at run time.
						anEvaluatedUserContact.Id = new DataExpression(
							aUserContact.Id
						).GetValue(
							DataExpressionKind.STRING, 
							aScriptInterpreter
						);
						anEvaluatedUserContact.Name = new DataExpression(
							aUserContact.Name
						).GetValue(
							DataExpressionKind.STRING,
							aScriptInterpreter
						);
						anEvaluatedUserContact.Email = new DataExpression(
							aUserContact.Email
						).GetValue(
							DataExpressionKind.STRING,
							aScriptInterpreter
						);
						anEvaluatedUserContact.SmsPhone = new DataExpression(
							aUserContact.SmsPhone
						).GetValue(
							DataExpressionKind.STRING,
							aScriptInterpreter
						);
						anEvaluatedUserContact.VocalPhone = new DataExpression(
							aUserContact.VocalPhone
						).GetValue(
							DataExpressionKind.STRING,
							aScriptInterpreter
						);
						// Custom entries are added as they are, with no duplicate check, and keep
						// Kind Custom, so they never block a later database contact.
						result.Add(anEvaluatedUserContact);
						break;
					default:
						break;
				}
				// Custom, unknown kinds, a missing session manager and an unparseable Id all leave
				// the list null and skip the merge.
				if (aContactRowList == null)
					continue;
				//{aUserContact.Kind is: Contact, User, UserWorkgroup or Domain}
				foreach (SessionDataset.PLATFORMUSERCONTACTRow aRow in aContactRowList) {
					// Only Contact-kind results are compared, and the whole result list is scanned
					// for each row. For example, if a User definition and a UserWorkgroup
					// definition both reach contact row 7, the second occurrence of "7" is
					// skipped.
					if (result.Exists(c => c.Kind == UserContactKind.Contact && c.Id == aRow.ID.ToString()))
						continue;
					anEvaluatedUserContact = new UserContact();
					//Ids are unique (database related restriction)
					anEvaluatedUserContact.Id = aRow.ID.ToString();
					anEvaluatedUserContact.UserId = aRow.PLATFORMUSER_ID;
					anEvaluatedUserContact.Kind = UserContactKind.Contact;
					// Null database columns keep the empty-string defaults instead of throwing on
					// access.
					if (!aRow.IsNAMENull())
						anEvaluatedUserContact.Name = aRow.NAME;
					if (!aRow.IsCONTACT_EMAILADDRESSNull())
						anEvaluatedUserContact.Email = aRow.CONTACT_EMAILADDRESS;
					if (!aRow.IsCONTACT_PHONEMOBILENull())
						anEvaluatedUserContact.SmsPhone = aRow.CONTACT_PHONEMOBILE;
					if (!aRow.IsCONTACT_PHONEOFFICENull())
						anEvaluatedUserContact.VocalPhone = aRow.CONTACT_PHONEOFFICE;
					result.Add(anEvaluatedUserContact);
				}
			}
			return result;
		}
		#endregion
		#region GetUserContactsFromDbQuery
		/// <summary>
		/// Reads every row of the query and turns it into a definition to be expanded later. Rows
		/// become output only when the requested kind is User or UserWorkgroup; for any other kind
		/// the rows are read but the list stays empty. A null query also returns an empty list.
		/// </summary>
		public List<UserContact> GetUserContactsFromDbQuery(
			UserContactKind aUserContactKind,
			DbDataQuery aDbDataQuery
		) {
			List<UserContact> result = new List<UserContact>();
			if (aDbDataQuery != null) {
				DbConnectionManager aDbConnectionManager;
				if (this._sessionManager != null) {
					aDbConnectionManager = this._sessionManager.DbConnectionManager;
				} else {
					// Without a session manager, a new connection manager is built on the
					// application manager; the field comment allows that manager to be null here.
					aDbConnectionManager = new DbConnectionManager(this._applicationManager);
				}
				// If the connection cannot be opened, the method returns an empty list without
				// calling CloseConnection.
				if (!aDbConnectionManager.OpenOleDbConnection_WithDataModule(
					aDbDataQuery.DataModule
				).HasTaskErrorsOrExceptions()) {
					OleDbDataReader anOleDbDataReader = null;
					if (!aDbConnectionManager.ExecuteDbDataQuery(
						aDbDataQuery,
						ref anOleDbDataReader
					).HasTaskErrorsOrExceptions()) {
						// Row order from the reader is kept in the result. Duplicates are not
						// removed here; that happens later in GetDistinctBasicUserContacts.
						while (anOleDbDataReader.Read()) {
							UserContact aUserContactDefinition = new UserContact();
							if (
								aUserContactKind == UserContactKind.User 
								| aUserContactKind == UserContactKind.UserWorkgroup
							) {
								// A row with a USER_ID value becomes a User definition; otherwise
								// its USERWORKGROUP_ID becomes a UserWorkgroup definition,
								// whichever kind was requested.
								if (anOleDbDataReader["USER_ID"] != System.DBNull.Value) {
									aUserContactDefinition.Id = anOleDbDataReader["USER_ID"].ToString();
									aUserContactDefinition.Kind = UserContactKind.User;
									// The id text is parsed back into a number, so USER_ID 42
									// gives Id "42" and UserId 42. A value whose text is not an
									// integer throws here.
									aUserContactDefinition.UserId = long.Parse(aUserContactDefinition.Id);
								} else {
									aUserContactDefinition.Id = anOleDbDataReader["USERWORKGROUP_ID"].ToString();
									aUserContactDefinition.Kind = UserContactKind.UserWorkgroup;
								}
								result.Add(aUserContactDefinition);
							}
						}
					}
					// Runs whenever the open succeeded, even if executing the query reported
					// errors.
					aDbConnectionManager.CloseConnection();
				}
			}
			return result;
		}
		#endregion
	}
}
