using System;
using System.Collections;
using draretra.system.tracking;

namespace draretra.system.script
{
    /// <summary>
    /// Holds a script and gives its value, evaluated by a <see cref="ScriptInterpreter"/> for the
    /// asked kind.
    /// </summary>
    public class DataExpression
    {
        #region Constructors
        /// <summary>Creates an empty expression.</summary>
        public DataExpression()
        {
        }

        /// <summary>Creates an expression holding a script.</summary>
        public DataExpression(string aScript)
        {
            Script = aScript;
        }

        /// <summary>Creates an expression holding a script; the first argument is not used.</summary>
        public DataExpression(object aOwner, string aScript)
        {
            Script = aScript;
        }
        #endregion

        #region Properties
        /// <summary>Gets or sets the script.</summary>
        public string Script { get; set; } = "";
        #endregion

        #region Methods
        /// <summary>Gets the value of the script as the given kind.</summary>
        public string GetValue(DataExpressionKind aKind, ScriptInterpreter aScriptInterpreter)
        {
            return GetValue(aKind, aScriptInterpreter, null);
        }

        /// <summary>Gets the value of the script as the given kind, with variables.</summary>
        public string GetValue(DataExpressionKind aKind, ScriptInterpreter aScriptInterpreter, Hashtable someVariables)
        {
            TaskLog lTaskLog = new TaskLog(TaskLog.LogMode.NoLog);
            return GetValue(aKind, aScriptInterpreter, ref lTaskLog, someVariables);
        }

        /// <summary>Gets the value of the script as the given kind, with variables; problems go to the log.</summary>
        public string GetValue(DataExpressionKind aKind, ScriptInterpreter aScriptInterpreter, ref TaskLog aTaskLog, Hashtable someVariables)
        {
            if (aTaskLog == null)
            {
                aTaskLog = new TaskLog();
            }
            return ScriptInterpreter.GetValue(Script, aKind, someVariables, aTaskLog);
        }

        /// <summary>Gets the value of the script as the given kind, with variables and no interpreter.</summary>
        public string GetValue(DataExpressionKind aKind, Hashtable someVariables)
        {
            return GetValue(aKind, null, someVariables);
        }
        #endregion
    }
}
