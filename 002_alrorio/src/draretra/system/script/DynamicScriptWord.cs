using System.Xml.Serialization;

namespace draretra.system.script
{
    /// <summary>
    /// A script word loaded from a business library, with its script as an expression.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class DynamicScriptWord : ScriptWord
    {
        #region Constructors
        /// <summary>Creates an empty word.</summary>
        public DynamicScriptWord()
        {
        }

        /// <summary>Creates the loaded form of a dictionary word of a library.</summary>
        public DynamicScriptWord(ScriptWord aScriptWord, string aBusinessLibraryId)
        {
            Name = aScriptWord.Name;
            IsBrowsable = aScriptWord.IsBrowsable;
            Script = aScriptWord.Script;
            BusinessLibraryId = aBusinessLibraryId;
        }
        #endregion

        #region Properties
        /// <summary>Gets or sets the id of the library the word belongs to.</summary>
        [XmlAttribute("businessLibraryId")]
        public string BusinessLibraryId { get; set; }

        /// <summary>Gets the key of the word.</summary>
        [XmlIgnore]
        public DynamicScriptWordKey Key { get { return new DynamicScriptWordKey(BusinessLibraryId, Name); } }
        #endregion

        #region Methods
        /// <summary>Gets a copy of the word.</summary>
        public DynamicScriptWord Clone()
        {
            return new DynamicScriptWord(this, BusinessLibraryId);
        }
        #endregion
    }
}
