/*
 * Holds per-action permission flags for one named entity, either a section or a class, keyed by
 * action kind upper-cased and trimmed. Flags are set either directly by the boolean AddRule or by
 * running scripts through a ScriptInterpreter: first the permission's definition script, then each
 * assigned profile's matching rule, then the user's own matching rule. GetValue reads the flags
 * back, mapping navigation actions and action kinds to the same string keys, and answers false for
 * any key never added. Entity kind is not serialized, so after deserialization it holds the enum
 * default until it is set.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;

using draretra.system.script;
using alrorio.actions;
using alrorio.data.platform;
using alrorio.data.session;

namespace alrorio.security
{
    [Serializable]
    public class EntityRule
    {
        [NonSerialized]
        private ObjectEntityKind myEntityKind;
        private string myEntityName;

        /// <summary>
        /// Maps normalised action-kind strings to boxed bools; every read and write upper-cases and
        /// trims first, so "edit " and "Edit" hit the same entry.
        /// </summary>
        private Hashtable myUserRuleValues = new Hashtable();

        public EntityRule(ObjectEntityKind aEntityKind, string aEntityName)
        {
            myEntityKind = aEntityKind;
            myEntityName = aEntityName;
        }

        /// <summary>
        /// Kind text is compared after ToUpper, so a null kind throws; anything other than
        /// "SECTION", including unknown text, yields Class.
        /// </summary>
        public EntityRule(string aEntityKind, string aEntityName)
        {
            switch (aEntityKind.ToUpper())
            {
                case "SECTION":
                    myEntityKind = ObjectEntityKind.Section;
                    break;
                case "CLASS":
                    myEntityKind = ObjectEntityKind.Class;
                    break;
                default:
                    myEntityKind = ObjectEntityKind.Class;
                    break;
            }
            myEntityName = aEntityName;
        }

        public ObjectEntityKind EntityKind
        {
            get { return myEntityKind; }
            set { myEntityKind = value; }
        }

        public string EntityName
        {
            get { return myEntityName; }
            set { myEntityName = value; }
        }

        /// <summary>
        /// Removing first makes the last call win and avoids the ArgumentException Hashtable.Add
        /// raises on a duplicate key.
        /// </summary>
        public void AddRule(string aActionKind, bool aUserRule)
        {
            aActionKind = aActionKind.ToUpper().Trim();
            if (myUserRuleValues.Contains(aActionKind))
            {
                myUserRuleValues.Remove(aActionKind);
            }
            myUserRuleValues.Add(aActionKind, aUserRule);
        }

        /// <summary>
        /// Stores the AND of three results: the definition script, every matching profile rule and
        /// the user's own rule. A script output counts as true only if it upper-cases to "TRUE".
        /// When the user row is null or the definition is false, the profile and user values stay
        /// true, so the definition alone decides.
        /// </summary>
        public void AddRule(PlatformDataset.PERMISSIONRow aPERMISSIONRow, SessionDataset.PLATFORMUSERRow aPLATFORMUSERRow, string aActionKind, ScriptInterpreter aScriptInterpreter)
        {
            string lSecureResult;
            aScriptInterpreter.Interpret(aPERMISSIONRow["DEFINITIONSCRIPT"].ToString(), out lSecureResult);
            bool lPERMISSIONDefinitionResult = lSecureResult.ToUpper() == "TRUE";
            bool lUserProfileRuleValue = true;
            bool lUserRuleValue = true;
            if (aPLATFORMUSERRow != null & lPERMISSIONDefinitionResult)
            {
                foreach (SessionDataset.PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORow lPLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORow in aPLATFORMUSERRow.GetPLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORows())
                {
                    var lPLATFORMUSERPROFILERow = lPLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORow.PLATFORMUSERPROFILERow;
                    // Only the first matching rule of each profile is read, from column "RULE"
                    // plus the upper-cased action kind, e.g. "RULEEDIT" for "edit". Two profiles
                    // yielding true and false give false.
                    var lPLATFORMUSERPROFILERULERows = lPLATFORMUSERPROFILERow.GetPLATFORMUSERPROFILERULERows().Where(e => e.PERMISSION_ENTITYKIND == aPERMISSIONRow.ENTITYKIND && e.PERMISSION_ENTITYNAME == aPERMISSIONRow.ENTITYNAME);
                    if (lPLATFORMUSERPROFILERULERows.Count() > 0)
                    {
                        aScriptInterpreter.Interpret(lPLATFORMUSERPROFILERULERows.ElementAt(0)["RULE" + aActionKind.ToUpper()].ToString(), out lSecureResult);
                        bool lPLATFORMUSERPROFILERULERowResult = lSecureResult.ToUpper() == "TRUE";
                        lUserProfileRuleValue &= lPLATFORMUSERPROFILERULERowResult;
                    }
                }
                var lPLATFORMUSERRULERows = aPLATFORMUSERRow.GetPLATFORMUSERRULERows().Where(e => e.PERMISSION_ENTITYKIND == aPERMISSIONRow.ENTITYKIND && e.PERMISSION_ENTITYNAME == aPERMISSIONRow.ENTITYNAME);
                if (lPLATFORMUSERRULERows.Count() > 0)
                {
                    aScriptInterpreter.Interpret(lPLATFORMUSERRULERows.ElementAt(0)["RULE" + aActionKind.ToUpper()].ToString(), out lSecureResult);
                    bool lPLATFORMUSERRULERowResult = lSecureResult.ToUpper() == "TRUE";
                    // The user rule replaces its default rather than combining, but it is still
                    // ANDed with the profile result, so it cannot lift a profile denial.
                    lUserRuleValue = lPLATFORMUSERRULERowResult;
                }
            }
            // Unlike the boolean overload, this Add does not remove an existing entry, so a second
            // call for the same key throws.
            aActionKind = aActionKind.ToUpper().Trim();
            myUserRuleValues.Add(aActionKind, lPERMISSIONDefinitionResult & lUserProfileRuleValue & lUserRuleValue);
        }

        public bool GetValue(string aActionKind)
        {
            aActionKind = aActionKind.ToUpper().Trim();
            if (myUserRuleValues.Contains(aActionKind))
            {
                return (bool)myUserRuleValues[aActionKind];
            }
            return false;
        }

        /// <summary>
        /// Several navigation actions share one check, e.g. Save and SaveCancel test Edit and Print
        /// tests Export. Unlisted kinds stay None, whose key "NONE" answers false unless it was
        /// added.
        /// </summary>
        public bool GetValue(NavigationActionKind aNavigationActionKind)
        {
            ActionKind lActionKind = ActionKind.None;
            switch (aNavigationActionKind)
            {
                case NavigationActionKind.Add:
                case NavigationActionKind.Insert:
                case NavigationActionKind.InsertCancel:
                    lActionKind = ActionKind.Create;
                    break;
                case NavigationActionKind.QuickSearch:
                case NavigationActionKind.BasicSearch:
                case NavigationActionKind.AdvancedSearch:
                    lActionKind = ActionKind.Search;
                    break;
                case NavigationActionKind.Delete:
                    lActionKind = ActionKind.Delete;
                    break;
                case NavigationActionKind.Duplicate:
                    lActionKind = ActionKind.Duplicate;
                    break;
                case NavigationActionKind.Edit:
                case NavigationActionKind.Save:
                case NavigationActionKind.SaveCancel:
                    lActionKind = ActionKind.Edit;
                    break;
                case NavigationActionKind.Export:
                case NavigationActionKind.Print:
                    lActionKind = ActionKind.Export;
                    break;
                case NavigationActionKind.Import:
                    lActionKind = ActionKind.Import;
                    break;
                case NavigationActionKind.Properties:
                case NavigationActionKind.Refresh:
                    lActionKind = ActionKind.View;
                    break;
            }
            return GetValue(lActionKind.ToString());
        }

        /// <summary>
        /// The key is the enum name, e.g. ActionKind.Search looks up "SEARCH".
        /// </summary>
        public bool GetValue(ActionKind aActionKind)
        {
            return GetValue(aActionKind.ToString());
        }
    }
}
