using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using draretra.business.dictionaries;
using draretra.business.tasks;
using draretra.data;
using draretra.data.entities;
using draretra.system.script;

namespace draretra.business.libraries
{
    /// <summary>
    /// A business library loaded at run time: its assembly, script words, tasks and entities.
    /// </summary>
    public class DynamicBusinessLibrary : BusinessLibrary
    {
        #region Fields
        /// <summary>The folder holding the library's file, if any.</summary>
        protected string myLibFolderPath;

        /// <summary>The script words by key.</summary>
        protected Dictionary<DynamicScriptWordKey, DynamicScriptWord> myScriptWords = new Dictionary<DynamicScriptWordKey, DynamicScriptWord>();

        /// <summary>The tasks.</summary>
        protected List<BusinessTask> myBusinessTasks = new List<BusinessTask>();

        /// <summary>The entities.</summary>
        protected List<BusinessEntity> myBusinessEntities = new List<BusinessEntity>();

        /// <summary>The source the library was loaded from; None until it is loaded.</summary>
        protected DataSourceKind myLoadingSource = DataSourceKind.None;
        #endregion

        #region Methods
        /// <summary>
        /// Gets the library's assembly, which embeds its dictionaries as resources, by its name;
        /// null when it cannot be found. Sets the source to Resource when found.
        /// </summary>
        protected System.Reflection.Assembly GetAssemblyFromEmbedResource(ref DataSourceKind aLoadingSource)
        {
            if (string.IsNullOrEmpty(Assembly))
            {
                return null;
            }
            System.Reflection.Assembly lAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, Assembly, StringComparison.OrdinalIgnoreCase));
            if (lAssembly == null)
            {
                try
                {
                    lAssembly = System.Reflection.Assembly.Load(new AssemblyName(Assembly));
                }
                catch (FileNotFoundException)
                {
                    return null;
                }
            }
            aLoadingSource = DataSourceKind.Resource;
            return lAssembly;
        }

        /// <summary>
        /// Gets the library's assembly from its file in the library folder; null when there is no
        /// such file. Sets the source to File when loaded.
        /// </summary>
        protected System.Reflection.Assembly GetAssemblyFromFile(ref DataSourceKind aLoadingSource)
        {
            if (string.IsNullOrEmpty(myLibFolderPath) || string.IsNullOrEmpty(FileName))
            {
                return null;
            }
            string lFilePath = Path.Combine(myLibFolderPath.TrimEnd('\\', '/'), FileName);
            if (!File.Exists(lFilePath))
            {
                return null;
            }
            System.Reflection.Assembly lAssembly = System.Reflection.Assembly.LoadFrom(lFilePath);
            aLoadingSource = DataSourceKind.File;
            return lAssembly;
        }

        /// <summary>Adds the words of a script dictionary as this library's loaded words, replacing words of the same name.</summary>
        protected void ReBuildScriptTree(ScriptDictionary aScriptDictionary)
        {
            foreach (ScriptWord tScriptWord in aScriptDictionary.ScriptWords)
            {
                DynamicScriptWord lScriptWord = new DynamicScriptWord(tScriptWord, Id);
                myScriptWords[lScriptWord.Key] = lScriptWord;
            }
        }

        /// <summary>Gets the loaded script words.</summary>
        public Dictionary<DynamicScriptWordKey, DynamicScriptWord> GetScriptWords()
        {
            return myScriptWords;
        }

        /// <summary>Gets the loaded entities.</summary>
        public List<BusinessEntity> GetBusinessEntities()
        {
            return myBusinessEntities;
        }

        /// <summary>Gets the loaded tasks.</summary>
        public List<BusinessTask> GetBusinessTasks()
        {
            return myBusinessTasks;
        }
        #endregion
    }
}
