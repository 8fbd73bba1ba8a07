using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using draretra.business.dictionaries;
using draretra.system.tracking;

namespace draretra.system.script
{
    /// <summary>
    /// Interprets the scripts of the project's own script language. A script is one of: a quoted
    /// literal ('text', '' inside for a quote), a reference #Name# to a variable or to a field of
    /// the current row (the variable "sl_row": a DataRow or a dictionary by column name), a call
    /// IOS&amp;a|b|c&amp; (a column reference for the "sl_provider" variable), IND&amp;call (the
    /// value of the call) or IAS&amp;call=call (the two values made equal); any other text is its
    /// own value.
    /// </summary>
    public class ScriptInterpreter
    {
        #region Fields
        /// <summary>The variable holding the database provider a built query is for.</summary>
        public const string PROVIDER_VARIABLE = "sl_provider";

        /// <summary>The variable holding the current row's values by column name.</summary>
        public const string ROW_VARIABLE = "sl_row";

        private DynamicBusinessDictionary myDynamicBusinessDictionary;
        private Dictionary<DynamicScriptWordKey, DynamicScriptWord> myScriptWords = new Dictionary<DynamicScriptWordKey, DynamicScriptWord>();
        #endregion

        #region Constructors
        /// <summary>Creates an interpreter holding the script words of the given libraries (null: all) of a dictionary.</summary>
        public ScriptInterpreter(DynamicBusinessDictionary aDynamicBusinessDictionary, List<string> someBusinessLibraryIds)
        {
            myDynamicBusinessDictionary = aDynamicBusinessDictionary;
            LoadScriptWords(someBusinessLibraryIds);
        }
        #endregion

        #region Properties
        /// <summary>Gets the script words of the loaded libraries.</summary>
        public Dictionary<DynamicScriptWordKey, DynamicScriptWord> ScriptWords { get { return myScriptWords; } }
        #endregion

        #region Methods
        /// <summary>Loads the script words of the given libraries (null: all) of the dictionary, as it is now.</summary>
        public void LoadScriptWords(List<string> someBusinessLibraryIds)
        {
            myScriptWords = myDynamicBusinessDictionary == null ? new Dictionary<DynamicScriptWordKey, DynamicScriptWord>()
                : myDynamicBusinessDictionary.GetScriptWords(someBusinessLibraryIds, true);
        }

        /// <summary>Interprets a script without variables.</summary>
        public TaskLog Interpret(string aScript, out string aResult)
        {
            aResult = "";
            return Interpret(aScript, ref aResult, null);
        }

        /// <summary>Interprets a script with variables.</summary>
        public TaskLog Interpret(string aScript, ref string aResult, Hashtable someVariables)
        {
            TaskLog lTaskLog = new TaskLog();
            aResult = GetValue(aScript, DataExpressionKind.String, someVariables, lTaskLog);
            return lTaskLog;
        }

        /// <summary>
        /// Gets the value of a script as a kind: "TRUE" or "FALSE" for BOOLEAN, a full path for
        /// AbsoluteFilePath, else its text. Unknown references give "" and an error in the log.
        /// </summary>
        public static string GetValue(string aScript, DataExpressionKind aKind, Hashtable someVariables, TaskLog aTaskLog)
        {
            string lValue = Evaluate(aScript ?? "", someVariables, aTaskLog);
            switch (aKind)
            {
                case DataExpressionKind.BOOLEAN:
                    return lValue.Trim().Equals("TRUE", StringComparison.OrdinalIgnoreCase) ? "TRUE" : "FALSE";
                case DataExpressionKind.AbsoluteFilePath:
                    return lValue.Trim() == "" ? "" : Path.GetFullPath(lValue.Trim());
                default:
                    return lValue;
            }
        }

        private static string Evaluate(string aScript, Hashtable someVariables, TaskLog aTaskLog)
        {
            string lScript = aScript.Trim();
            if (lScript.Length > 1 && lScript[0] == '\'' && lScript[lScript.Length - 1] == '\''
                && !lScript.Substring(1, lScript.Length - 2).Replace("''", "").Contains("'"))
            {
                return lScript.Substring(1, lScript.Length - 2).Replace("''", "'");
            }
            if (lScript.Length > 1 && lScript[0] == '#' && lScript[lScript.Length - 1] == '#' && lScript.IndexOf('#', 1) == lScript.Length - 1)
            {
                return GetReferenceValue(lScript.Substring(1, lScript.Length - 2), someVariables, aTaskLog);
            }
            int lPosition = 0;
            string lValue = ParseCall(lScript, ref lPosition, someVariables);
            return lValue != null && lPosition == lScript.Length ? lValue : aScript;
        }

        private static string GetReferenceValue(string aName, Hashtable someVariables, TaskLog aTaskLog)
        {
            if (someVariables != null && someVariables.ContainsKey(aName))
            {
                return Convert.ToString(someVariables[aName]) ?? "";
            }
            object lRow = someVariables == null ? null : someVariables[ROW_VARIABLE];
            if (lRow is DataRow lDataRow && lDataRow.Table.Columns.Contains(aName))
            {
                return Convert.ToString(lDataRow[aName]) ?? "";
            }
            if (lRow is IDictionary lDictionary && lDictionary.Contains(aName))
            {
                return Convert.ToString(lDictionary[aName]) ?? "";
            }
            if (aTaskLog != null)
            {
                aTaskLog.AddTaskError("Unknown script reference.", TaskResult.TaskResultCriticality.Error, "ScriptInterpreter", "#" + aName + "#");
            }
            return "";
        }

        // Parses the call at aPosition and moves past it; null when the text there is no call.
        private static string ParseCall(string aScript, ref int aPosition, Hashtable someVariables)
        {
            string lWord = aScript.Length >= aPosition + 4 && aScript[aPosition + 3] == '&' ? aScript.Substring(aPosition, 3) : "";
            aPosition += 4;
            switch (lWord)
            {
                case "IOS":
                    int lEnd = aScript.IndexOf('&', aPosition);
                    if (lEnd < 0)
                    {
                        return null;
                    }
                    string[] lArguments = aScript.Substring(aPosition, lEnd - aPosition).Split('|');
                    aPosition = lEnd + 1;
                    return GetColumnReference(lArguments, someVariables == null ? null : someVariables[PROVIDER_VARIABLE]);
                case "IND":
                    return ParseCall(aScript, ref aPosition, someVariables);
                case "IAS":
                    string lLeft = ParseCall(aScript, ref aPosition, someVariables);
                    if (lLeft == null || aPosition >= aScript.Length || aScript[aPosition] != '=')
                    {
                        return null;
                    }
                    aPosition++;
                    string lRight = ParseCall(aScript, ref aPosition, someVariables);
                    return lRight == null ? null : lLeft + " = " + lRight;
                default:
                    return null;
            }
        }

        // Writes [table].[field] (`table`.`field` for MySQL, module|table|field for the Xml
        // provider) from module|table|field, table|field or field.
        private static string GetColumnReference(string[] someArguments, object aProvider)
        {
            string lProvider = (Convert.ToString(aProvider) ?? "").ToUpperInvariant();
            if (lProvider == "XML" || lProvider.EndsWith("_XML"))
            {
                return string.Join("|", someArguments);
            }
            string lOpen = lProvider.EndsWith("MYSQL") ? "`" : "[";
            string lClose = lProvider.EndsWith("MYSQL") ? "`" : "]";
            return string.Join(".", someArguments.Skip(Math.Max(0, someArguments.Length - 2)).Select(a => lOpen + a + lClose));
        }
        #endregion
    }
}
