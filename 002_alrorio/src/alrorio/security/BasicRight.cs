/*
 * Holds an access level as an uppercase string and ranks levels on a fixed ladder: empty, BROWSE,
 * INQUIRE, CREATE, ALL. A right is built from a plain string or from a script expression evaluated
 * as a string. Equality and ordering both compare the uppercased strings. IsLessThan, Max and Min
 * are all derived from IsGreaterThan.
 */
namespace alrorio.security {    
    
    [System.SerializableAttribute()]
	public class BasicRight {
        /// <summary>
        /// Starts empty so that a null argument leaves the lowest right.
        /// </summary>
        private string pValue = "";
        public BasicRight(string aValue) {
            if (aValue != null) {
                this.pValue = aValue.ToUpper();
            }
        }
        /// <summary>
        /// Logging is switched off for this evaluation, and a null expression leaves the right
        /// empty.
        /// </summary>
        public BasicRight(draretra.system.script.ScriptInterpreter aScriptInterpreter, draretra.system.script.DataExpression aExpression) {
            this.pValue = "";
            if ((aExpression != null)) {
                draretra.system.tracking.TaskLog vTaskLog = new draretra.system.tracking.TaskLog(draretra.system.tracking.TaskLog.LogMode.NoLog);
                this.pValue = aExpression.GetValue(draretra.system.script.DataExpressionKind.STRING, aScriptInterpreter, ref vTaskLog, null).ToUpper();
            }
        }
        public string GetValue() {
            return this.pValue.ToUpper();
        }
        /// <summary>
        /// aValue must not be null, since ToUpper is called on it; uppercasing both sides makes the
        /// check case-insensitive.
        /// </summary>
        public bool IsEqualsTo(string aValue) {
            aValue = aValue.ToUpper();
            return (this.pValue == aValue);
        }
        public bool IsEqualsTo(BasicRight aObjectRight) {
            if (aObjectRight == null) {
                return false;
            }
            string vValue = aObjectRight.GetValue();
            return this.IsEqualsTo(vValue);
        }
        /// <summary>
        /// Example: pValue CREATE and aValue "inquire" gives INQUIRE, which matches the third
        /// branch, so the result is true. An empty aValue returns true for every pValue, and ALL
        /// returns false for every pValue. A value outside the ladder is greater than the empty
        /// value only.
        /// </summary>
        public bool IsGreaterThan(string aValue) {
            aValue = aValue.ToUpper();
            return (aValue == "" 
                        || (aValue == "BROWSE" && (this.pValue == "INQUIRE" || this.pValue == "CREATE" || this.pValue == "ALL"))
                        || (aValue == "INQUIRE" && (this.pValue == "CREATE" || this.pValue == "ALL"))
                        || (aValue == "CREATE" && this.pValue == "ALL"));
        }
        public bool IsGreaterThan(BasicRight aObjectRight) {
            if (aObjectRight == null) {
                return false;
            }
            string vValue = aObjectRight.GetValue();
            return this.IsGreaterThan(vValue);
        }
        /// <summary>
        /// Example: pValue BROWSE and aValue CREATE are neither equal nor greater, so the result is
        /// true.
        /// </summary>
        public bool IsLessThan(string aValue) {
            aValue = aValue.ToUpper();
            return (!this.IsEqualsTo(aValue) && !this.IsGreaterThan(aValue));
        }
        public bool IsLessThan(BasicRight aObjectRight) {
            if (aObjectRight == null) {
                return false;
            }
            string vValue = aObjectRight.GetValue();
            return this.IsLessThan(vValue);
        }
        public BasicRight Max(draretra.system.script.ScriptInterpreter aScriptInterpreter, string aValue) {
            BasicRight vObjectRight = new BasicRight(aScriptInterpreter, new draretra.system.script.DataExpression(aValue));
            return this.Max(vObjectRight);
        }
        /// <summary>
        /// When both values are equal, IsGreaterThan is false, so aObjectRight is returned.
        /// </summary>
        public BasicRight Max(BasicRight aObjectRight) {
            if (aObjectRight == null) {
                return this;
            }
            string vValue = aObjectRight.GetValue();
            if (this.IsGreaterThan(vValue)) {
                return this;
            }
            return aObjectRight;
        }
        public BasicRight Min(draretra.system.script.ScriptInterpreter aScriptInterpreter, string aValue) {
            BasicRight vObjectRight = new BasicRight(aScriptInterpreter, new draretra.system.script.DataExpression(aValue));
            return this.Min(vObjectRight);
        }
        /// <summary>
        /// When both values are equal, this is returned.
        /// </summary>
        public BasicRight Min(BasicRight aObjectRight) {
            if (aObjectRight == null) {
                return this;
            }
            string vValue = aObjectRight.GetValue();
            if (this.IsGreaterThan(vValue)) {
                return aObjectRight;
            }
            return this;
        }
    }
}
