using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using draretra.business.libraries;
using draretra.business.tasks;
using draretra.data.entities;
using draretra.system.script;

namespace draretra.business.dictionaries
{
    /// <summary>
    /// The business libraries loaded at run time, by lower-cased id, and what they hold.
    /// </summary>
    public class DynamicBusinessDictionary
    {
        #region Fields
        /// <summary>The loaded libraries (DynamicBusinessLibrary) by lower-cased id.</summary>
        protected Hashtable myLoadedBusinessLibraries = new Hashtable();
        #endregion

        #region Methods
        /// <summary>Gets the entity of an id, ignoring case, among the loaded libraries, or null.</summary>
        public BusinessEntity GetBusinessEntityWithId(string aId)
        {
            return GetBusinessEntities(null).FirstOrDefault(e => string.Equals(e.Id, aId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Gets the script words of the given libraries (null: all), the unbrowsable ones only if asked.</summary>
        public Dictionary<DynamicScriptWordKey, DynamicScriptWord> GetScriptWords(List<string> someBusinessLibraryIds, bool aIsConsiderUnbrowsableWords)
        {
            Dictionary<DynamicScriptWordKey, DynamicScriptWord> lScriptWords = new Dictionary<DynamicScriptWordKey, DynamicScriptWord>();
            foreach (DynamicBusinessLibrary tLibrary in GetLoadedBusinessLibraries(someBusinessLibraryIds))
            {
                foreach (KeyValuePair<DynamicScriptWordKey, DynamicScriptWord> tWord in tLibrary.GetScriptWords())
                {
                    if (aIsConsiderUnbrowsableWords || tWord.Value.IsBrowsable)
                    {
                        lScriptWords[tWord.Key] = tWord.Value;
                    }
                }
            }
            return lScriptWords;
        }

        /// <summary>Gets the entities of the given libraries (null: all).</summary>
        public List<BusinessEntity> GetBusinessEntities(List<string> someBusinessLibraryIds)
        {
            return GetLoadedBusinessLibraries(someBusinessLibraryIds).SelectMany(l => l.GetBusinessEntities()).ToList();
        }

        /// <summary>Gets the tasks of the given libraries (null: all).</summary>
        public List<BusinessTask> GetBusinessTasks(List<string> someBusinessLibraryIds)
        {
            return GetLoadedBusinessLibraries(someBusinessLibraryIds).SelectMany(l => l.GetBusinessTasks()).ToList();
        }

        private List<DynamicBusinessLibrary> GetLoadedBusinessLibraries(List<string> someBusinessLibraryIds)
        {
            return myLoadedBusinessLibraries.Keys.Cast<string>().OrderBy(k => k, StringComparer.Ordinal)
                .Where(k => someBusinessLibraryIds == null || someBusinessLibraryIds.Any(i => string.Equals(i, k, StringComparison.OrdinalIgnoreCase)))
                .Select(k => (DynamicBusinessLibrary)myLoadedBusinessLibraries[k]).ToList();
        }
        #endregion
    }
}
