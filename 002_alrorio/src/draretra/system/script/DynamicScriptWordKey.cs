using System;

namespace draretra.system.script
{
    /// <summary>
    /// Identifies a loaded script word: its library id and its name, both ignoring case.
    /// </summary>
    public class DynamicScriptWordKey
    {
        #region Constructors
        /// <summary>Creates the key of a word of a library.</summary>
        public DynamicScriptWordKey(string aBusinessLibraryId, string aName)
        {
            BusinessLibraryId = aBusinessLibraryId ?? "";
            Name = aName ?? "";
        }
        #endregion

        #region Properties
        /// <summary>Gets the id of the library.</summary>
        public string BusinessLibraryId { get; }

        /// <summary>Gets the name of the word.</summary>
        public string Name { get; }
        #endregion

        #region Methods
        /// <summary>Tells whether another key names the same word.</summary>
        public override bool Equals(object aObject)
        {
            DynamicScriptWordKey lKey = aObject as DynamicScriptWordKey;
            return lKey != null && string.Equals(BusinessLibraryId, lKey.BusinessLibraryId, StringComparison.OrdinalIgnoreCase)
                && string.Equals(Name, lKey.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Gets a hash code that agrees with <see cref="Equals"/>.</summary>
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(BusinessLibraryId) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
        }
        #endregion
    }
}
