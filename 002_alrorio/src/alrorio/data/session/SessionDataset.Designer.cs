using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace alrorio.data.session {
	
	
	public partial class SessionDataset : DataSet {
		
        public partial class DOCUMENTRow : DataRow {
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetTHUMBIMAGEURLNull() {
                this[this.amd.THUMBIMAGEURLColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsAUTHORNAMENull() {
                return this.IsNull(this.amd.AUTHORNAMEColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetAUTHORNAMENull() {
                this[this.amd.AUTHORNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsCONTRIBUTORNAMENull() {
                return this.IsNull(this.amd.CONTRIBUTORNAMEColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetCONTRIBUTORNAMENull() {
                this[this.amd.CONTRIBUTORNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsEDITIONDATENull() {
                return this.IsNull(this.amd.EDITIONDATEColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetEDITIONDATENull() {
                this[this.amd.EDITIONDATEColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsPUBLISHERNAMENull() {
                return this.IsNull(this.amd.PUBLISHERNAMEColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetPUBLISHERNAMENull() {
                this[this.amd.PUBLISHERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsPUBLICATIONDATENull() {
                return this.IsNull(this.amd.PUBLICATIONDATEColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetPUBLICATIONDATENull() {
                this[this.amd.PUBLICATIONDATEColumn] = global::System.Convert.DBNull;
            }
        }
        
        [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public class DOCUMENTRowChangeEvent : EventArgs {
            
            private DOCUMENTRow eventRow;
            
            private DataRowAction eventAction;
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DOCUMENTRowChangeEvent(DOCUMENTRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DOCUMENTRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [SerializableAttribute()]
        [XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class EVENTDataTable : TypedTableBase<EVENTRow> {
            
            private DataColumn columnID;
            
            private DataColumn columnPLATFORMDOMAIN_ID;
            
            private DataColumn columnEVENTGROUP_ID;
            
            private DataColumn columnCREATIONDATE;
            
            private DataColumn columnMODIFICATIONDATE;
            
            private DataColumn columnBOID;
            
            private DataColumn columnFROMPLATFORMUSER_ID;
            
            private DataColumn columnSUBJECT;
            
            private DataColumn columnDESCRIPTION;
            
            private DataColumn columnLOCATION;
            
            private DataColumn columnSTARTTIME;
            
            private DataColumn columnENDTIME;
            
            private DataColumn columnVISIBILITY;
            
            private DataColumn columnKIND;
            
            private DataColumn columnBODY;
            
            private DataColumn columnLINKURL;
            
            private DataColumn columnPUBLISHERNAME;
            
            private DataColumn columnLANGUAGECODE;
            
            private DataColumn columnIMAGEURL;
            
            private DataColumn columnTHUMBIMAGEURL;
            
            private DataColumn columnISBODYHTML;
            
            private DataColumn columnATTACHMENTFILEPATHS;
            
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public EVENTDataTable() {
                this.TableName = ap.btf(71051);
				this.BeginInit();
				InitClass();
				this.EndInit();
			}

			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal EVENTDataTable(DataTable e) {
                this.TableName = e.TableName;
                if ((e.CaseSensitive != e.DataSet.CaseSensitive)) {
                    this.CaseSensitive = e.CaseSensitive;
                }
                if ((e.Locale.ToString() != e.DataSet.Locale.ToString())) {
                    this.Locale = e.Locale;
                }
                if ((e.Namespace != e.DataSet.Namespace)) {
                    this.Namespace = e.Namespace;
                }
                this.Prefix = e.Prefix;
                this.MinimumCapacity = e.MinimumCapacity;
            }

			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected EVENTDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
				InitVars();
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn IDColumn {
				get {
                    return this.columnID;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn PLATFORMDOMAIN_IDColumn {
				get {
                    return this.columnPLATFORMDOMAIN_ID;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn EVENTGROUP_IDColumn {
				get {
                    return this.columnEVENTGROUP_ID;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn CREATIONDATEColumn {
				get {
                    return this.columnCREATIONDATE;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn MODIFICATIONDATEColumn {
				get {
                    return this.columnMODIFICATIONDATE;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn BOIDColumn {
				get {
                    return this.columnBOID;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn FROMPLATFORMUSER_IDColumn {
				get {
                    return this.columnFROMPLATFORMUSER_ID;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn SUBJECTColumn {
				get {
                    return this.columnSUBJECT;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn DESCRIPTIONColumn {
				get {
                    return this.columnDESCRIPTION;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn LOCATIONColumn {
				get {
                    return this.columnLOCATION;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn STARTTIMEColumn {
				get {
                    return this.columnSTARTTIME;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn ENDTIMEColumn {
				get {
                    return this.columnENDTIME;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn VISIBILITYColumn {
				get {
                    return this.columnVISIBILITY;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn KINDColumn {
				get {
                    return this.columnKIND;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn BODYColumn {
				get {
                    return this.columnBODY;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn LINKURLColumn {
				get {
                    return this.columnLINKURL;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn PUBLISHERNAMEColumn {
				get {
                    return this.columnPUBLISHERNAME;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn LANGUAGECODEColumn {
				get {
                    return this.columnLANGUAGECODE;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn IMAGEURLColumn {
				get {
                    return this.columnIMAGEURL;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn THUMBIMAGEURLColumn {
				get {
                    return this.columnTHUMBIMAGEURL;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn ISBODYHTMLColumn {
				get {
                    return this.columnISBODYHTML;
				}
			}
			
			[DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn ATTACHMENTFILEPATHSColumn {
				get {
                    return this.columnATTACHMENTFILEPATHS;
				}
            }

            [Browsable(false)]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [DebuggerNonUserCode()]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public EVENTRow this[int index]
            {
                get
                {
                    return ((EVENTRow)(this.Rows[index]));
                }
            }

            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event EVENTRowChangeEventHandler EVENTRowChanging;

            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event EVENTRowChangeEventHandler EVENTRowChanged;

            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event EVENTRowChangeEventHandler EVENTRowDeleting;

            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event EVENTRowChangeEventHandler EVENTRowDeleted;

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddEVENTRow(EVENTRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public EVENTRow AddEVENTRow(long ID, long PLATFORMDOMAIN_ID, long EVENTGROUP_ID, System.DateTime CREATIONDATE, System.DateTime MODIFICATIONDATE, string BOID, long FROMPLATFORMUSER_ID, string SUBJECT, string DESCRIPTION, string LOCATION, System.DateTime STARTTIME, System.DateTime ENDTIME, string VISIBILITY, string KIND, string BODY, string LINKURL, string PUBLISHERNAME, string LANGUAGECODE, string IMAGEURL, string THUMBIMAGEURL, bool ISBODYHTML, string ATTACHMENTFILEPATHS)
            {
                EVENTRow rowEVENTRow = ((EVENTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        PLATFORMDOMAIN_ID,
                        EVENTGROUP_ID,
                        CREATIONDATE,
                        MODIFICATIONDATE,
                        BOID,
                        FROMPLATFORMUSER_ID,
                        SUBJECT,
                        DESCRIPTION,
                        LOCATION,
                        STARTTIME,
                        ENDTIME,
                        VISIBILITY,
                        KIND,
                        BODY,
                        LINKURL,
                        PUBLISHERNAME,
                        LANGUAGECODE,
                        IMAGEURL,
                        THUMBIMAGEURL,
                        ISBODYHTML,
                        ATTACHMENTFILEPATHS};
                rowEVENTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowEVENTRow);
                return rowEVENTRow;
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public EVENTRow FindByID(long ID)
            {
                return ((EVENTRow)(this.Rows.Find(new object[] {
                            ID})));
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override DataTable Clone()
            {
                EVENTDataTable cln = ((EVENTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override DataTable CreateInstance()
            {
                return new EVENTDataTable();
            }

            [DebuggerNonUserCode()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars()
            {
                this.columnID = base.Columns[ap.btf(36712)];
                this.columnPLATFORMDOMAIN_ID = base.Columns[ap.btf(34994)];
                this.columnEVENTGROUP_ID = base.Columns[ap.btf(72531)];
                this.columnCREATIONDATE = base.Columns[ap.btf(33378)];
                this.columnMODIFICATIONDATE = base.Columns[ap.btf(33371)];
                this.columnBOID = base.Columns[ap.btf(34963)];
                this.columnFROMPLATFORMUSER_ID = base.Columns[ap.btf(34966)];
                this.columnSUBJECT = base.Columns[ap.btf(34954)];
                this.columnDESCRIPTION = base.Columns[ap.btf(35058)];
                this.columnLOCATION = base.Columns[ap.btf(31060)];
                this.columnSTARTTIME = base.Columns[ap.btf(100016)];
                this.columnENDTIME = base.Columns[ap.btf(100002)];
                this.columnVISIBILITY = base.Columns[ap.btf(35070)];
                this.columnKIND = base.Columns[ap.btf(36049)];
                this.columnBODY = base.Columns[ap.btf(35051)];
                this.columnLINKURL = base.Columns[ap.btf(35054)];
                this.columnPUBLISHERNAME = base.Columns[ap.btf(35030)];
                this.columnLANGUAGECODE = base.Columns[ap.btf(35012)];
                this.columnIMAGEURL = base.Columns[ap.btf(34867)];
                this.columnTHUMBIMAGEURL = base.Columns[ap.btf(34874)];
                this.columnISBODYHTML = base.Columns[ap.btf(34856)];
                this.columnATTACHMENTFILEPATHS = base.Columns[ap.btf(34837)];
            }
        }
    }
}

#pragma warning restore 1591
