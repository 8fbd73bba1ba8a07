using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;


#pragma warning disable 1591

namespace alrorio.data.session {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class SessionDataset : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PLATFORMUSERCONTACTDataTable : global::System.Data.TypedTableBase<PLATFORMUSERCONTACTRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PLATFORMUSERCONTACTRow AddPLATFORMUSERCONTACTRow(PLATFORMUSERRow parentPLATFORMUSERRowByFK_PLATFORMUSERCONTACT_PLATFORMUSER, System.DateTime CREATIONDATE, System.DateTime MODIFICATIONDATE, string BOID, string NAME, bool ISREFERENCE, bool ISPRIMARY, bool ISNEVERCONTACT, bool ISNEVERNOTIFY, string GENERAL_DESCRIPTION, string GENERAL_FIRSTNAME, string GENERAL_LASTNAME, string GENERAL_TITLE, string GENERAL_IMAGEURL, string GENERAL_PREFERREDCONTACTMETHOD, System.DateTime GENERAL_BIRTHDATE, string CONTACT_EMAILADDRESS, string CONTACT_PHONEOFFICE, string CONTACT_PHONEMOBILE, string CONTACT_PHONEHOME, string CONTACT_FAXNUMBER, string CONTACT_POSTALSTREET1, string CONTACT_POSTALSTREET2, string CONTACT_POSTALPOBOX, string CONTACT_POSTALCITY, string CONTACT_POSTALSTATE, string CONTACT_POSTALCODE, string CONTACT_COUNTRYCODE, string CONTACT_GOOGLEPSEUDO, string CONTACT_SKYPEPSEUDO, string CONTACT_FACEBOOKPSEUDO, string COMPANY_JOBTITLE, string COMPANY_JOBDEPARTMENT, string COMPANY_JOBSERVICE, string COMPANY_JOBCOMPANYNAME, string COMPANY_ASSISTANT, string COMPANY_ASSISTANTPHONE, string BACKGROUND_DESCRIPTION, string MISC_DESCRIPTION, string MISC_LINK1TITLE, string MISC_LINK1URL, string MISC_LINK2TITLE, string MISC_LINK2URL) {
                PLATFORMUSERCONTACTRow rowPLATFORMUSERCONTACTRow = ((PLATFORMUSERCONTACTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        null,
                        CREATIONDATE,
                        MODIFICATIONDATE,
                        BOID,
                        NAME,
                        ISREFERENCE,
                        ISPRIMARY,
                        ISNEVERCONTACT,
                        ISNEVERNOTIFY,
                        GENERAL_DESCRIPTION,
                        GENERAL_FIRSTNAME,
                        GENERAL_LASTNAME,
                        GENERAL_TITLE,
                        GENERAL_IMAGEURL,
                        GENERAL_PREFERREDCONTACTMETHOD,
                        GENERAL_BIRTHDATE,
                        CONTACT_EMAILADDRESS,
                        CONTACT_PHONEOFFICE,
                        CONTACT_PHONEMOBILE,
                        CONTACT_PHONEHOME,
                        CONTACT_FAXNUMBER,
                        CONTACT_POSTALSTREET1,
                        CONTACT_POSTALSTREET2,
                        CONTACT_POSTALPOBOX,
                        CONTACT_POSTALCITY,
                        CONTACT_POSTALSTATE,
                        CONTACT_POSTALCODE,
                        CONTACT_COUNTRYCODE,
                        CONTACT_GOOGLEPSEUDO,
                        CONTACT_SKYPEPSEUDO,
                        CONTACT_FACEBOOKPSEUDO,
                        COMPANY_JOBTITLE,
                        COMPANY_JOBDEPARTMENT,
                        COMPANY_JOBSERVICE,
                        COMPANY_JOBCOMPANYNAME,
                        COMPANY_ASSISTANT,
                        COMPANY_ASSISTANTPHONE,
                        BACKGROUND_DESCRIPTION,
                        MISC_DESCRIPTION,
                        MISC_LINK1TITLE,
                        MISC_LINK1URL,
                        MISC_LINK2TITLE,
                        MISC_LINK2URL};
                if ((parentPLATFORMUSERRowByFK_PLATFORMUSERCONTACT_PLATFORMUSER != null)) {
                    columnValuesArray[1] = parentPLATFORMUSERRowByFK_PLATFORMUSERCONTACT_PLATFORMUSER[0];
                }
                rowPLATFORMUSERCONTACTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPLATFORMUSERCONTACTRow);
                return rowPLATFORMUSERCONTACTRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PLATFORMUSERCONTACTRow FindByID(long ID) {
                return ((PLATFORMUSERCONTACTRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                PLATFORMUSERCONTACTDataTable cln = ((PLATFORMUSERCONTACTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PLATFORMUSERCONTACTDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnID = base.Columns[StringDecoder.Decode(36712)];
                this.columnPLATFORMUSER_ID = base.Columns[StringDecoder.Decode(70013)];
                this.columnCREATIONDATE = base.Columns[StringDecoder.Decode(33378)];
                this.columnMODIFICATIONDATE = base.Columns[StringDecoder.Decode(33371)];
                this.columnBOID = base.Columns[StringDecoder.Decode(34963)];
                this.columnNAME = base.Columns[StringDecoder.Decode(33393)];
                this.columnISREFERENCE = base.Columns[StringDecoder.Decode(73417)];
                this.columnISPRIMARY = base.Columns[StringDecoder.Decode(73269)];
                this.columnISNEVERCONTACT = base.Columns[StringDecoder.Decode(73279)];
                this.columnISNEVERNOTIFY = base.Columns[StringDecoder.Decode(73260)];
                this.columnGENERAL_DESCRIPTION = base.Columns[StringDecoder.Decode(73242)];
                this.columnGENERAL_FIRSTNAME = base.Columns[StringDecoder.Decode(73230)];
                this.columnGENERAL_LASTNAME = base.Columns[StringDecoder.Decode(73312)];
                this.columnGENERAL_TITLE = base.Columns[StringDecoder.Decode(73299)];
                this.columnGENERAL_IMAGEURL = base.Columns[StringDecoder.Decode(73281)];
                this.columnGENERAL_PREFERREDCONTACTMETHOD = base.Columns[StringDecoder.Decode(73648)];
                this.columnGENERAL_BIRTHDATE = base.Columns[StringDecoder.Decode(73617)];
                this.columnCONTACT_EMAILADDRESS = base.Columns[StringDecoder.Decode(73603)];
                this.columnCONTACT_PHONEOFFICE = base.Columns[StringDecoder.Decode(73718)];
                this.columnCONTACT_PHONEMOBILE = base.Columns[StringDecoder.Decode(73706)];
                this.columnCONTACT_PHONEHOME = base.Columns[StringDecoder.Decode(73694)];
                this.columnCONTACT_FAXNUMBER = base.Columns[StringDecoder.Decode(73520)];
                this.columnCONTACT_POSTALSTREET1 = base.Columns[StringDecoder.Decode(73506)];
                this.columnCONTACT_POSTALSTREET2 = base.Columns[StringDecoder.Decode(73496)];
                this.columnCONTACT_POSTALPOBOX = base.Columns[StringDecoder.Decode(73486)];
                this.columnCONTACT_POSTALCITY = base.Columns[StringDecoder.Decode(73570)];
                this.columnCONTACT_POSTALSTATE = base.Columns[StringDecoder.Decode(73559)];
                this.columnCONTACT_POSTALCODE = base.Columns[StringDecoder.Decode(73547)];
                this.columnCONTACT_COUNTRYCODE = base.Columns[StringDecoder.Decode(72892)];
                this.columnCONTACT_GOOGLEPSEUDO = base.Columns[StringDecoder.Decode(72848)];
                this.columnCONTACT_SKYPEPSEUDO = base.Columns[StringDecoder.Decode(72839)];
                this.columnCONTACT_FACEBOOKPSEUDO = base.Columns[StringDecoder.Decode(72955)];
                this.columnCOMPANY_JOBTITLE = base.Columns[StringDecoder.Decode(72912)];
                this.columnCOMPANY_JOBDEPARTMENT = base.Columns[StringDecoder.Decode(72899)];
                this.columnCOMPANY_JOBSERVICE = base.Columns[StringDecoder.Decode(72761)];
                this.columnCOMPANY_JOBCOMPANYNAME = base.Columns[StringDecoder.Decode(72746)];
                this.columnCOMPANY_ASSISTANT = base.Columns[StringDecoder.Decode(72707)];
                this.columnCOMPANY_ASSISTANTPHONE = base.Columns[StringDecoder.Decode(72821)];
                this.columnBACKGROUND_DESCRIPTION = base.Columns[StringDecoder.Decode(72810)];
                this.columnMISC_DESCRIPTION = base.Columns[StringDecoder.Decode(72771)];
                this.columnMISC_LINK1TITLE = base.Columns[StringDecoder.Decode(73138)];
                this.columnMISC_LINK1URL = base.Columns[StringDecoder.Decode(73122)];
                this.columnMISC_LINK2TITLE = base.Columns[StringDecoder.Decode(73104)];
                this.columnMISC_LINK2URL = base.Columns[StringDecoder.Decode(73088)];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn(StringDecoder.Decode(36712), typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnPLATFORMUSER_ID = new global::System.Data.DataColumn(StringDecoder.Decode(70013), typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLATFORMUSER_ID);
                this.columnCREATIONDATE = new global::System.Data.DataColumn(StringDecoder.Decode(33378), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCREATIONDATE);
                this.columnMODIFICATIONDATE = new global::System.Data.DataColumn(StringDecoder.Decode(33371), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMODIFICATIONDATE);
                this.columnBOID = new global::System.Data.DataColumn(StringDecoder.Decode(34963), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBOID);
                this.columnNAME = new global::System.Data.DataColumn(StringDecoder.Decode(33393), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNAME);
                this.columnISREFERENCE = new global::System.Data.DataColumn(StringDecoder.Decode(73417), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISREFERENCE);
                this.columnISPRIMARY = new global::System.Data.DataColumn(StringDecoder.Decode(73269), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPRIMARY);
                this.columnISNEVERCONTACT = new global::System.Data.DataColumn(StringDecoder.Decode(73279), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISNEVERCONTACT);
                this.columnISNEVERNOTIFY = new global::System.Data.DataColumn(StringDecoder.Decode(73260), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISNEVERNOTIFY);
                this.columnGENERAL_DESCRIPTION = new global::System.Data.DataColumn(StringDecoder.Decode(73242), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGENERAL_DESCRIPTION);
                this.columnGENERAL_FIRSTNAME = new global::System.Data.DataColumn(StringDecoder.Decode(73230), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGENERAL_FIRSTNAME);
                this.columnGENERAL_LASTNAME = new global::System.Data.DataColumn(StringDecoder.Decode(73312), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGENERAL_LASTNAME);
                this.columnGENERAL_TITLE = new global::System.Data.DataColumn(StringDecoder.Decode(73299), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGENERAL_TITLE);
                this.columnGENERAL_IMAGEURL = new global::System.Data.DataColumn(StringDecoder.Decode(73281), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGENERAL_IMAGEURL);
                this.columnGENERAL_PREFERREDCONTACTMETHOD = new global::System.Data.DataColumn(StringDecoder.Decode(73648), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGENERAL_PREFERREDCONTACTMETHOD);
                this.columnGENERAL_BIRTHDATE = new global::System.Data.DataColumn(StringDecoder.Decode(73617), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGENERAL_BIRTHDATE);
                this.columnCONTACT_EMAILADDRESS = new global::System.Data.DataColumn(StringDecoder.Decode(73603), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_EMAILADDRESS);
                this.columnCONTACT_PHONEOFFICE = new global::System.Data.DataColumn(StringDecoder.Decode(73718), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_PHONEOFFICE);
                this.columnCONTACT_PHONEMOBILE = new global::System.Data.DataColumn(StringDecoder.Decode(73706), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_PHONEMOBILE);
                this.columnCONTACT_PHONEHOME = new global::System.Data.DataColumn(StringDecoder.Decode(73694), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_PHONEHOME);
                this.columnCONTACT_FAXNUMBER = new global::System.Data.DataColumn(StringDecoder.Decode(73520), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_FAXNUMBER);
                this.columnCONTACT_POSTALSTREET1 = new global::System.Data.DataColumn(StringDecoder.Decode(73506), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_POSTALSTREET1);
                this.columnCONTACT_POSTALSTREET2 = new global::System.Data.DataColumn(StringDecoder.Decode(73496), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_POSTALSTREET2);
                this.columnCONTACT_POSTALPOBOX = new global::System.Data.DataColumn(StringDecoder.Decode(73486), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_POSTALPOBOX);
                this.columnCONTACT_POSTALCITY = new global::System.Data.DataColumn(StringDecoder.Decode(73570), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_POSTALCITY);
                this.columnCONTACT_POSTALSTATE = new global::System.Data.DataColumn(StringDecoder.Decode(73559), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_POSTALSTATE);
                this.columnCONTACT_POSTALCODE = new global::System.Data.DataColumn(StringDecoder.Decode(73547), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_POSTALCODE);
                this.columnCONTACT_COUNTRYCODE = new global::System.Data.DataColumn(StringDecoder.Decode(72892), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_COUNTRYCODE);
                this.columnCONTACT_GOOGLEPSEUDO = new global::System.Data.DataColumn(StringDecoder.Decode(72848), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_GOOGLEPSEUDO);
                this.columnCONTACT_SKYPEPSEUDO = new global::System.Data.DataColumn(StringDecoder.Decode(72839), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_SKYPEPSEUDO);
                this.columnCONTACT_FACEBOOKPSEUDO = new global::System.Data.DataColumn(StringDecoder.Decode(72955), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONTACT_FACEBOOKPSEUDO);
                this.columnCOMPANY_JOBTITLE = new global::System.Data.DataColumn(StringDecoder.Decode(72912), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMPANY_JOBTITLE);
                this.columnCOMPANY_JOBDEPARTMENT = new global::System.Data.DataColumn(StringDecoder.Decode(72899), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMPANY_JOBDEPARTMENT);
                this.columnCOMPANY_JOBSERVICE = new global::System.Data.DataColumn(StringDecoder.Decode(72761), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMPANY_JOBSERVICE);
                this.columnCOMPANY_JOBCOMPANYNAME = new global::System.Data.DataColumn(StringDecoder.Decode(72746), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMPANY_JOBCOMPANYNAME);
                this.columnCOMPANY_ASSISTANT = new global::System.Data.DataColumn(StringDecoder.Decode(72707), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMPANY_ASSISTANT);
                this.columnCOMPANY_ASSISTANTPHONE = new global::System.Data.DataColumn(StringDecoder.Decode(72821), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOMPANY_ASSISTANTPHONE);
                this.columnBACKGROUND_DESCRIPTION = new global::System.Data.DataColumn(StringDecoder.Decode(72810), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBACKGROUND_DESCRIPTION);
                this.columnMISC_DESCRIPTION = new global::System.Data.DataColumn(StringDecoder.Decode(72771), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMISC_DESCRIPTION);
                this.columnMISC_LINK1TITLE = new global::System.Data.DataColumn(StringDecoder.Decode(73138), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMISC_LINK1TITLE);
                this.columnMISC_LINK1URL = new global::System.Data.DataColumn(StringDecoder.Decode(73122), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMISC_LINK1URL);
                this.columnMISC_LINK2TITLE = new global::System.Data.DataColumn(StringDecoder.Decode(73104), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMISC_LINK2TITLE);
                this.columnMISC_LINK2URL = new global::System.Data.DataColumn(StringDecoder.Decode(73088), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMISC_LINK2URL);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(StringDecoder.Decode(34825), new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AutoIncrement = true;
                this.columnID.AutoIncrementSeed = -1;
                this.columnID.AutoIncrementStep = -1;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
                this.columnPLATFORMUSER_ID.AllowDBNull = false;
                this.columnBOID.MaxLength = 255;
                this.columnNAME.MaxLength = 2147483647;
                this.columnISPRIMARY.AllowDBNull = false;
                this.columnGENERAL_DESCRIPTION.MaxLength = 2147483647;
                this.columnGENERAL_FIRSTNAME.MaxLength = 2147483647;
                this.columnGENERAL_LASTNAME.MaxLength = 2147483647;
                this.columnGENERAL_TITLE.MaxLength = 7;
                this.columnGENERAL_IMAGEURL.MaxLength = 2147483647;
                this.columnGENERAL_PREFERREDCONTACTMETHOD.MaxLength = 15;
                this.columnCONTACT_EMAILADDRESS.MaxLength = 2147483647;
                this.columnCONTACT_PHONEOFFICE.MaxLength = 2147483647;
                this.columnCONTACT_PHONEMOBILE.MaxLength = 2147483647;
                this.columnCONTACT_PHONEHOME.MaxLength = 2147483647;
                this.columnCONTACT_FAXNUMBER.MaxLength = 2147483647;
                this.columnCONTACT_POSTALSTREET1.MaxLength = 2147483647;
                this.columnCONTACT_POSTALSTREET2.MaxLength = 2147483647;
                this.columnCONTACT_POSTALPOBOX.MaxLength = 2147483647;
                this.columnCONTACT_POSTALCITY.MaxLength = 2147483647;
                this.columnCONTACT_POSTALSTATE.MaxLength = 2147483647;
                this.columnCONTACT_POSTALCODE.MaxLength = 2147483647;
                this.columnCONTACT_COUNTRYCODE.MaxLength = 2147483647;
                this.columnCONTACT_GOOGLEPSEUDO.MaxLength = 2147483647;
                this.columnCONTACT_SKYPEPSEUDO.MaxLength = 2147483647;
                this.columnCONTACT_FACEBOOKPSEUDO.MaxLength = 2147483647;
                this.columnCOMPANY_JOBTITLE.MaxLength = 2147483647;
                this.columnCOMPANY_JOBDEPARTMENT.MaxLength = 2147483647;
                this.columnCOMPANY_JOBSERVICE.MaxLength = 2147483647;
                this.columnCOMPANY_JOBCOMPANYNAME.MaxLength = 2147483647;
                this.columnCOMPANY_ASSISTANT.MaxLength = 2147483647;
                this.columnCOMPANY_ASSISTANTPHONE.MaxLength = 2147483647;
                this.columnBACKGROUND_DESCRIPTION.MaxLength = 2147483647;
                this.columnMISC_DESCRIPTION.MaxLength = 2147483647;
                this.columnMISC_LINK1TITLE.MaxLength = 2147483647;
                this.columnMISC_LINK1URL.MaxLength = 2147483647;
                this.columnMISC_LINK2TITLE.MaxLength = 2147483647;
                this.columnMISC_LINK2URL.MaxLength = 2147483647;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PLATFORMUSERCONTACTRow NewPLATFORMUSERCONTACTRow() {
                return ((PLATFORMUSERCONTACTRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PLATFORMUSERCONTACTRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PLATFORMUSERCONTACTRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.aot != null)) {
                    this.aot(this, new PLATFORMUSERCONTACTRowChangeEvent(((PLATFORMUSERCONTACTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.aos != null)) {
                    this.aos(this, new PLATFORMUSERCONTACTRowChangeEvent(((PLATFORMUSERCONTACTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.aov != null)) {
                    this.aov(this, new PLATFORMUSERCONTACTRowChangeEvent(((PLATFORMUSERCONTACTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.aou != null)) {
                    this.aou(this, new PLATFORMUSERCONTACTRowChangeEvent(((PLATFORMUSERCONTACTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemovePLATFORMUSERCONTACTRow(PLATFORMUSERCONTACTRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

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
                this.TableName = StringDecoder.Decode(71051);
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
                this.columnID = base.Columns[StringDecoder.Decode(36712)];
                this.columnPLATFORMDOMAIN_ID = base.Columns[StringDecoder.Decode(34994)];
                this.columnEVENTGROUP_ID = base.Columns[StringDecoder.Decode(72531)];
                this.columnCREATIONDATE = base.Columns[StringDecoder.Decode(33378)];
                this.columnMODIFICATIONDATE = base.Columns[StringDecoder.Decode(33371)];
                this.columnBOID = base.Columns[StringDecoder.Decode(34963)];
                this.columnFROMPLATFORMUSER_ID = base.Columns[StringDecoder.Decode(34966)];
                this.columnSUBJECT = base.Columns[StringDecoder.Decode(34954)];
                this.columnDESCRIPTION = base.Columns[StringDecoder.Decode(35058)];
                this.columnLOCATION = base.Columns[StringDecoder.Decode(31060)];
                this.columnSTARTTIME = base.Columns[StringDecoder.Decode(100016)];
                this.columnENDTIME = base.Columns[StringDecoder.Decode(100002)];
                this.columnVISIBILITY = base.Columns[StringDecoder.Decode(35070)];
                this.columnKIND = base.Columns[StringDecoder.Decode(36049)];
                this.columnBODY = base.Columns[StringDecoder.Decode(35051)];
                this.columnLINKURL = base.Columns[StringDecoder.Decode(35054)];
                this.columnPUBLISHERNAME = base.Columns[StringDecoder.Decode(35030)];
                this.columnLANGUAGECODE = base.Columns[StringDecoder.Decode(35012)];
                this.columnIMAGEURL = base.Columns[StringDecoder.Decode(34867)];
                this.columnTHUMBIMAGEURL = base.Columns[StringDecoder.Decode(34874)];
                this.columnISBODYHTML = base.Columns[StringDecoder.Decode(34856)];
                this.columnATTACHMENTFILEPATHS = base.Columns[StringDecoder.Decode(34837)];
            }
        }
    }
}

#pragma warning restore 1591
