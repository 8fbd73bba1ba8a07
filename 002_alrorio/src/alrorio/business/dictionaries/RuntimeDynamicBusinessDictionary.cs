using System;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Collections;
using draretra.data.serialization;
using draretra.data;
using draretra.business.dictionaries;
using draretra.business.libraries;
using draretra.system.tracking;
using alrorio.business.libraries;
using System.Collections.Generic;

/// <summary>
/// Dictionaries allows all business library
/// Presentation Layer dictionaries class reading XML representation
/// </summary>
namespace alrorio.business.dictionaries
{
    /// <summary>
    /// Presentation Layer Dynamic Business Dictionnary class
    /// </summary>
    public class RuntimeDynamicBusinessDictionary : DynamicBusinessDictionary
    {
        //-------------------------------------------------------------------

        /// <summary>
        /// Loading Mode
        /// </summary>
        public enum LoadingMode
        {
            /// <summary>
            /// Complete Loading
            /// </summary>
            All,
            /// <summary>
            /// Complete Business Entities Loading
            /// </summary>
            BusinessEntities,
            /// <summary>
            /// Complete Business Tasks Loading
            /// </summary>
            BusinessTasks,
            /// <summary>
            /// Complete Scripts Loading
            /// </summary>
            Scripts
        };
        //-------------------------------------------------------------------
        /// <summary>
        /// The dynamic business dictionary protected attribute function,
        /// to central business dictionary.
        /// </summary>
        protected RuntimeCentralBusinessDictionary myCentralBusinessDictionary;

        //-------------------------------------------------------------------
        /// <summary>
        /// Constructor of the dynamic business dictionary,
        /// </summary>
        /// <param name="aCentralBusinessDictionary">A central business dictionary object type is required</param>
        public RuntimeDynamicBusinessDictionary(RuntimeCentralBusinessDictionary aCentralBusinessDictionary)
        {
            // A null dictionary is accepted here, but then Load loads nothing.
            myCentralBusinessDictionary = aCentralBusinessDictionary;
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// Load dynamic business library,
        /// </summary>
        /// <param name="someBusinessLibraryIds">A business library identification is required</param>
        /// <param name="someLoadingModes">Loading mode</param>
        /// <param name="aLibFolderPath">The library folder path is required</param>
        public virtual TaskLog Load(List<string> someBusinessLibraryIds, List<LoadingMode> someLoadingModes, List<DataSourceKind> someDataSourceKinds = null, string aLibFolderPath = null)
        {
            // Receives the results of the per-library loads.
            TaskLog lReturnTaskLog = new TaskLog();

            // Same default source order as the central dictionary: embedded resource first, then
            // the local folder.
            someDataSourceKinds = someDataSourceKinds ?? new List<DataSourceKind>(new DataSourceKind[] { DataSourceKind.DefaultFile, DataSourceKind.LocalFile });

            // A central business dictionary object type is required
            if(myCentralBusinessDictionary != null)
            {
                // Id is required
                if (someBusinessLibraryIds == null)
                {
                    // Using currently specified dependencies
                    someBusinessLibraryIds = myCentralBusinessDictionary.GetBusinessLibraryIds();                    
                }
                
                // Load every business library inside the dictionary
                foreach (String lCurrentBusinessLibraryId in someBusinessLibraryIds)
                {
                    // Null ids are skipped. Ids are lower-cased, so "Sales" and "sales" share one
                    // slot in the loaded set.
                    if (lCurrentBusinessLibraryId != null)
                    {
                        string lBusinessLibraryId = lCurrentBusinessLibraryId.ToLower();

                        // Reloading an id replaces the earlier entry. If the id is then not found
                        // centrally, the library stays removed and is not kept in its old state.
                        if (myLoadedBusinessLibraries.ContainsKey(lBusinessLibraryId))
                            myLoadedBusinessLibraries.Remove(lBusinessLibraryId);

                        // Verify that the current dynamic business library is inside central dictionary
                        BusinessLibrary lCentralBusinessLibrary = myCentralBusinessDictionary.GetBusinessLibraryWithId(lBusinessLibraryId);

                        // Ids missing from the central dictionary are skipped without any log
                        // entry.
                        if (lCentralBusinessLibrary != null)
                        {
                            // Create a run dynamic business library
                            RuntimeDynamicBusinessLibrary lRuntimeBusinessLibrary = new RuntimeDynamicBusinessLibrary(lCentralBusinessLibrary, aLibFolderPath);

                            // The library is added only after Load returns, so an exception here
                            // leaves it absent and ends the loop for the remaining ids.
                            lReturnTaskLog.AddTaskResults(lRuntimeBusinessLibrary.Load(someLoadingModes, someDataSourceKinds));

                            // Load into dictionary
                            myLoadedBusinessLibraries.Add(lBusinessLibraryId, lRuntimeBusinessLibrary);
                        }
                    }
                }
            }

            return lReturnTaskLog;
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// Load completely dynamic business library,
        /// </summary>
        /// <param name="someBusinessLibraryIds">A business library identification is required</param>
        /// <param name="someLoadingModes">Loading mode</param>
        /// <param name="aLibFolderPath">The library folder path is required</param>
        public TaskLog FullLoad(List<string> someBusinessLibraryIds, List<LoadingMode> someLoadingModes, List<DataSourceKind> someDataSourceKinds = null, string aLibFolderPath = null)
        {
            // Starting from a new table drops every library from earlier loads, whereas Load only
            // replaces the ids it is given.
            myLoadedBusinessLibraries = new Hashtable();

            TaskLog lReturn = new TaskLog();
            // The result is a new log wrapping Load's log.
            lReturn.AddTaskResults(Load(someBusinessLibraryIds, someLoadingModes, someDataSourceKinds, aLibFolderPath));

            return lReturn;
        }
        //-------------------------------------------------------------------
    }
}
