using System.Collections.Generic;
using System.Xml.Serialization;
using draretra.system.script;

namespace draretra.business.dictionaries
{
    /// <summary>
    /// The script words of a business library.
    /// </summary>
    [XmlType("ScriptDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlRoot("scriptDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd", IsNullable = false)]
    public class ScriptDictionary
    {
        #region Fields
        /// <summary>The words.</summary>
        protected List<ScriptWord> myScriptWords = new List<ScriptWord>();
        #endregion

        #region Properties
        /// <summary>Gets or sets the words.</summary>
        [XmlElement("scriptWord")]
        public List<ScriptWord> ScriptWords { get { return myScriptWords; } set { myScriptWords = value; } }
        #endregion
    }
}
