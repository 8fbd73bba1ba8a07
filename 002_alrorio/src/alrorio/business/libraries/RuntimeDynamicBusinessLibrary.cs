/*
 * Loads a business library's script, business task and business entity dictionaries into this
 * object's collections and reports what happened in a returned TaskLog instead of throwing. Load
 * tries the data sources in order and stops at the first one that sets myLoadingSource. For
 * embedded resources or a file, it reads XML resources from an assembly. For the central
 * dictionary, it calls a web service. Both paths end in LoadDictionaries, which resets the
 * collections, stamps each task and entity with this library's Id and qualifies their class names
 * with the library's Assembly value. LoadFromXmlFiles reads the same three dictionaries from loose
 * XML files and adds their items without resetting anything.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using draretra.business.dictionaries;
using draretra.business.libraries;
using draretra.business.services;
using draretra.business.tasks;
using draretra.data;
using draretra.data.entities;
using draretra.system.script;
using draretra.system.tasks;
using draretra.system.tracking;
using alrorio.business.dictionaries;
using alrorio.PTF_CentralDictionaryService;

namespace alrorio.business.libraries
{
    /// <summary>
    /// DynamicBusinessLibrary class is used as execution container for BusinessTask -Script - BusinessEntity 
    /// </summary>        
    public class RuntimeDynamicBusinessLibrary : DynamicBusinessLibrary
    {
        //###############################################################
        // Class  constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public RuntimeDynamicBusinessLibrary()
        {

        }


        /// <summary>
        /// define a RuntimeDynamicBusinessLibrary from BusinessLibrary constructor
        /// </summary>
        /// <param name="aBusinessLibrary">a BusinessLibrary instance</param>
        /// <param name="aLibFolderPath">optional path of the folder that contains Business Library if .dll doesn't exist</param>
        public RuntimeDynamicBusinessLibrary(BusinessLibrary aBusinessLibrary, string aLibFolderPath = null)
        {
            // Copies the identifying and descriptive values of the given BusinessLibrary, so the
            // runtime library reports the same Id, Name and Assembly value used later to build
            // resource names and class names.
            this.Assembly = aBusinessLibrary.Assembly;
            this.FileName = aBusinessLibrary.FileName;
            this.CreationDate = aBusinessLibrary.CreationDate;
            this.Description = aBusinessLibrary.Description;            
            this.Id = aBusinessLibrary.Id;
            this.LastUpdateDate = aBusinessLibrary.LastUpdateDate;
            this.Name = aBusinessLibrary.Name;
            myLibFolderPath = aLibFolderPath;
            // A non-null folder path gets a trailing backslash, so later code can append a file
            // name directly; for example "C:\libs" becomes "C:\libs\" and "C:\libs\" is left as
            // is.
            if (myLibFolderPath != null)
                if (!myLibFolderPath.EndsWith("\\"))
                    myLibFolderPath += "\\";
                    
        }
        //###############################################################
        // public methods, extend ScriptDictionary abstract methods

        /// <summary>
        /// Load : specific method for runtime Script Dictionary. It load and rebuilt every script dictionary items with RuntimeScript class.
        /// </summary>
        /// <param name="someLoadingModes">Specifies what items need to be load</param>
        /// <param name="someDataSourceKinds">the source of loading</param>
        /// <returns></returns>
        public TaskLog Load(List<RuntimeDynamicBusinessDictionary.LoadingMode> someLoadingModes, List<DataSourceKind> someDataSourceKinds = null)
        {
            // Every problem is recorded in this log and none is thrown, so callers must inspect
            // the returned log to know whether loading worked.
            TaskLog aTaskLog = new TaskLog() ;

            // A null mode list means everything is loaded.
            if (someLoadingModes == null)
                someLoadingModes = new List<RuntimeDynamicBusinessDictionary.LoadingMode> { RuntimeDynamicBusinessDictionary.LoadingMode.All };
            // A null source list means the embedded resource is tried first, then the file; the
            // central dictionary is tried only when the caller lists it.
            if (someDataSourceKinds == null)
            {
                someDataSourceKinds = new List<DataSourceKind>();
                someDataSourceKinds.Add(DataSourceKind.Resource);
                someDataSourceKinds.Add(DataSourceKind.File);
            }
            // The three collections are replaced with new empty ones on every call, so results
            // from an earlier Load never survive.
            myScriptWords = new Dictionary<DynamicScriptWordKey, DynamicScriptWord>();
            myBusinessTasks = new List<BusinessTask>();
            myBusinessEntities = new List<BusinessEntity>();
            try
            {     
                //From dll Resources     
                Assembly aAssembly = null;
                Stream aStream = null;
                XmlSerializer aSerializer = null;
                // None is the "nothing loaded yet" marker: the loop below stops at the first
                // source that leaves myLoadingSource with any other value, and the final warning
                // checks for it.
                myLoadingSource = DataSourceKind.None;
                aAssembly = null;
                ScriptDictionary aScriptDictionary = null ;
                BusinessTaskDictionary aBusinessTaskDictionary = null;
                BusinessEntityDictionary aBusinessEntityDictionary = null;

                // Sources are tried in the order given; a failure in one source is logged and the
                // next source is tried.
                foreach (DataSourceKind aDataSourceKind in someDataSourceKinds)
                {
                    try
                    {
                        // The dictionaries are reset per source, so an item read from a failed
                        // earlier source cannot be passed to LoadDictionaries by a later one.
                        aScriptDictionary = null;
                        aBusinessTaskDictionary = null;
                        aBusinessEntityDictionary = null;

                        switch (aDataSourceKind)
                        {
                            case DataSourceKind.Resource:
                            case DataSourceKind.File:                                                        
                                // Both helpers receive myLoadingSource by ref and may change it;
                                // any non-None value they leave also ends the loop, even when no
                                // assembly is returned.
                                if (aDataSourceKind == DataSourceKind.Resource)
                                    aAssembly = GetAssemblyFromEmbedResource(ref myLoadingSource);
                                else if (aDataSourceKind == DataSourceKind.File)
                                    aAssembly = GetAssemblyFromFile(ref myLoadingSource);

                                // With no assembly, nothing is loaded and myLoadingSource is not
                                // set here, so the next source is tried.
                                if (aAssembly != null )
                                {
                                    // A dictionary kind is read when the modes contain All or that
                                    // kind specifically; otherwise its dictionary stays null.
                                    if(someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.All) || someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.Scripts))
                                    {
                                        // The resource name is made of the library's Assembly
                                        // value, a part specific to the dictionary kind, the
                                        // lower-cased library Id and a suffix shared by all three
                                        // kinds. GetManifestResourceStream returns null for an
                                        // unknown name, and a missing resource then simply leaves
                                        // that dictionary null.
                                        aStream = aAssembly.GetManifestResourceStream(Assembly + rs.af(220381) + this.Id.ToLower() + rs.af(36638));
                                        if (aStream != null)   
                                        {
                                            aSerializer = new XmlSerializer(typeof(ScriptDictionary));
                                            aScriptDictionary = (ScriptDictionary)aSerializer.Deserialize(aStream);
                                            aStream.Close();

                                        }
                                    }
                                    // The same lookup for the business task dictionary, with its
                                    // own name part.
                                    if (someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.All) || someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.BusinessTasks))
                                    {
                                        aStream = aAssembly.GetManifestResourceStream(Assembly + rs.af(220285) + this.Id.ToLower() + rs.af(36638));
                                        if (aStream != null)   
                                        {
                                            aSerializer = new XmlSerializer(typeof(BusinessTaskDictionary));
                                            aBusinessTaskDictionary = (BusinessTaskDictionary)aSerializer.Deserialize(aStream);
                                            aStream.Close();

                                        }
                                    }
                                    // The same lookup for the business entity dictionary.
                                    if (someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.All) || someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.BusinessEntities))
                                    {
                                        aStream = aAssembly.GetManifestResourceStream(Assembly + rs.af(220238) + this.Id.ToLower() + rs.af(36638));
                                        if (aStream != null)   
                                        {
                                            aSerializer = new XmlSerializer(typeof(BusinessEntityDictionary));
                                            aBusinessEntityDictionary = (BusinessEntityDictionary)aSerializer.Deserialize(aStream);
                                            aStream.Close();

                                        }
                                    }                       
                                    //LoadDictionaries items
                                    this.LoadDictionaries(aScriptDictionary, aBusinessTaskDictionary, aBusinessEntityDictionary);

                                    // The source counts as loaded once the assembly is found, even
                                    // if none of the three resources existed; LoadDictionaries
                                    // then leaves all collections empty.
                                    myLoadingSource = aDataSourceKind;
                                }
                            break;
                            case DataSourceKind.CentralDictionary :
                                WebRequestResult  aWebRequestResult = null;
                                // The central service path needs no assembly; it asks a web
                                // service for the script and task dictionaries by library Id and
                                // never requests entities.
                                CentralDictionaryServiceClient aCentralDictionaryService = new CentralDictionaryServiceClient();
                                // Only this source's results decide, not those of earlier sources.
                                TaskLog aCentralTaskLog = new TaskLog();

                                //from webService 
                                aWebRequestResult = aCentralDictionaryService.GetScriptDictionary("", "", this.Id); 
                                // The service's own task log comes back as XML and is merged into
                                // the per-source log; its errors or exceptions keep the returned
                                // value from being parsed.
                                aCentralTaskLog.AddTaskResults(TaskLog.LoadFromXmlString(aWebRequestResult.TaskLog, false, aCentralTaskLog)); 
                                // Only the script XML is parsed when the log so far is free of
                                // errors; RuntimeScriptDictionary returns null on failure and logs
                                // into aCentralTaskLog.
                                if (!aCentralTaskLog.HasTaskErrorsOrExceptions()) 
                                { 
                                    aScriptDictionary = RuntimeScriptDictionary.LoadFromXmlString(aWebRequestResult.Value, false, aCentralTaskLog); 
                                    if (aScriptDictionary != null) 
                                    { 
                                        // rebuild dataExpression tree and InterpretationData elements 
                                        ReBuildScriptTree(aScriptDictionary); 
                                    } 
                                }

                                // The check after this call looks at the whole per-source log, so
                                // an error from the script request also stops the task dictionary
                                // from being parsed.
                                aWebRequestResult = aCentralDictionaryService.GetBusinessTaskDictionary("", "", this.Id); 
                                // The client is closed after the second request, as no further
                                // service calls are made for this source.
                                aCentralDictionaryService.Close();
                                aCentralTaskLog.AddTaskResults(TaskLog.LoadFromXmlString(aWebRequestResult.TaskLog, false, aCentralTaskLog)); 
                                if (!aCentralTaskLog.HasTaskErrorsOrExceptions()) 
                                { 
                                    aBusinessTaskDictionary = RuntimeBusinessTaskDictionary.LoadFromXmlString(aWebRequestResult.Value, false, aCentralTaskLog); 
                                    if (aBusinessTaskDictionary!= null ) 
                                    { 
                                        // Each task gets this library's Id and an Id built from
                                        // the library Id, a separator and the task Name; for
                                        // example, library "lib1" and task "Export" give "lib1",
                                        // the separator, then "Export".
                                        foreach (BusinessTask aBusinessTask in aBusinessTaskDictionary.Tasks) 
                                        { 
                                            aBusinessTask.BusinessLibraryId = this.Id; 
                                            aBusinessTask.Id = aBusinessTask.BusinessLibraryId + rs.af(220371) + aBusinessTask.Name; 
                                            myBusinessTasks.Add(aBusinessTask);

                                        }
                                    }
                                }
                                //LoadDictionaries items
                                this.LoadDictionaries(aScriptDictionary, aBusinessTaskDictionary, aBusinessEntityDictionary);
                                // The central results join the overall log only here, after both
                                // requests have run.
                                aTaskLog.AddTaskResults(aCentralTaskLog);

                                // The source is marked loaded whether or not errors were logged,
                                // so no later source is tried after the central dictionary.
                                myLoadingSource = DataSourceKind.CentralDictionary;
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception inside one source is logged as an error checkpoint naming
                        // the library, plus the exception itself. The loop continues unless
                        // myLoadingSource was already set before the throw.
                        aTaskLog.AddTaskCheckpoint( rs.af(220310) + this.Name + rs.af(36662), TaskResult.TaskResultCriticality.Error);
                        aTaskLog.AddTaskException(e, TaskResult.TaskResultCriticality.MandatoryKO);
                    }
                    //exit foreach if LoadingSource has change
                    if (myLoadingSource != DataSourceKind.None)
                        break;
                }                        
                // Reached when every listed source failed or found nothing; the MandatoryKO
                // warning names the library Id.
                if(myLoadingSource == DataSourceKind.None)
                {
                    aTaskLog.AddTaskWarning(rs.af(36699) + this.Id + rs.af(36609), TaskResult.TaskResultCriticality.MandatoryKO);

                }

            }
            catch (Exception e)
            {
                // Catches anything thrown outside the per-source handling, such as a null mode
                // list element access, so Load itself never throws.
                aTaskLog.AddTaskException(e, TaskResult.TaskResultCriticality.MandatoryKO);
            }                       
            // The log may be empty on success.
            return aTaskLog;
        }

        /// <summary>
        /// Rebuilds the collections from the three dictionaries; any of them may be null, and a
        /// null dictionary leaves its collection empty.
        /// </summary>
        private void LoadDictionaries(ScriptDictionary aScriptDictionary, BusinessTaskDictionary aBusinessTaskDictionary, BusinessEntityDictionary aBusinessEntityDictionary)
        {
            // Words and tasks are cleared first, so this call replaces their contents rather than
            // adding to them.
            myScriptWords.Clear();
            myBusinessTasks.Clear();
            // ReBuildScriptTree is given the whole script dictionary and rebuilds its expression
            // trees and interpretation data.
            if (aScriptDictionary != null)
            {
                // rebuild dataExpression tree and InterpretationData elements 
                this.ReBuildScriptTree(aScriptDictionary);
            }                                        
            if (aBusinessTaskDictionary != null)
            {
                foreach (BusinessTask aBusinessTask in aBusinessTaskDictionary.Tasks)
                {
                    // Each task is tied to this library and given an Id of library Id, separator
                    // and Name, the same scheme used in the other load paths.
                    aBusinessTask.BusinessLibraryId = this.Id;
                    aBusinessTask.Id = aBusinessTask.BusinessLibraryId + rs.af(220371) + aBusinessTask.Name;

                    // ClassName must be non-null here. It gets the Assembly value and a separator
                    // prepended when it lacks that separator; it gets a second separator and the
                    // Assembly value appended when it lacks the second one. Each check is
                    // separate, so a name already holding both parts is left unchanged.
                    if (!aBusinessTask.ClassName.Contains(rs.af(36571)))
                        aBusinessTask.ClassName = this.Assembly + rs.af(36571) + aBusinessTask.ClassName;
                    if (!aBusinessTask.ClassName.Contains(rs.af(36508)))
                        aBusinessTask.ClassName += rs.af(36508) + this.Assembly;
                    myBusinessTasks.Add(aBusinessTask);

                }
            }

            // Entities are cleared here rather than at the top of the method; a null entity
            // dictionary still ends with an empty list.
            myBusinessEntities.Clear();
            if(aBusinessEntityDictionary !=null)
            {
                // Entities get the same library Id and Id scheme as tasks.
                foreach (BusinessEntity aBusinessEntity in aBusinessEntityDictionary.Entities)
                {
                    aBusinessEntity.BusinessLibraryId = this.Id;
                    aBusinessEntity.Id = aBusinessEntity.BusinessLibraryId + rs.af(220371) + aBusinessEntity.Name;

                    // TemplateClassName is qualified like ClassName, but the presence check and
                    // the prefix use different strings. Neither check tests for the string the
                    // other one adds.
                    if (!aBusinessEntity.TemplateClassName.Contains(rs.af(36572)))
                        aBusinessEntity.TemplateClassName = this.Assembly + rs.af(220388) + aBusinessEntity.TemplateClassName;
                    if (!aBusinessEntity.TemplateClassName.Contains(rs.af(36508)))
                        aBusinessEntity.TemplateClassName += rs.af(36508) + this.Assembly;
                    myBusinessEntities.Add(aBusinessEntity);
                    //adjust class name in BusinessEntity.Format 
                    foreach (BusinessEntityFormat aFormat in aBusinessEntity.Formats)
                    {
                        // A format may have no settings class; only non-null names are qualified.
                        if (aFormat.SettingsClassName != null)
                        {
                            // Settings class names follow the same two-step qualification, with
                            // their own prefix separator.
                            if (!aFormat.SettingsClassName.Contains(rs.af(36572)))
                                aFormat.SettingsClassName = this.Assembly + rs.af(36685) + aFormat.SettingsClassName;
                            if (!aFormat.SettingsClassName.Contains(rs.af(36508)))
                                aFormat.SettingsClassName += rs.af(36508) + this.Assembly;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Load from an xml file
        /// </summary>
        /// <param name="someLoadingModes">Specifies what items need to be load</param>
        /// <param name="aFolderPath">path of a xml file</param>
        /// <returns></returns>
        public TaskLog LoadFromXmlFiles(List<RuntimeDynamicBusinessDictionary.LoadingMode> someLoadingModes, string aFolderPath)
        {
            // Reads the dictionaries from XML files in a folder and reports failures in the
            // returned log.
            TaskLog aTaskLog = new TaskLog();
            StreamReader aStreamReader = null;
            XmlSerializer aSerializer = null;

            // A null mode list means every kind is loaded.
            if(someLoadingModes == null)
                someLoadingModes = new List<RuntimeDynamicBusinessDictionary.LoadingMode>{ RuntimeDynamicBusinessDictionary.LoadingMode.All };
            // A null folder returns an empty log without reading anything or touching the
            // collections.
            if (aFolderPath == null)
                return aTaskLog;

            try
            {
                aStreamReader = null;
                // A missing trailing separator is added so file names can be appended; for
                // example, "data" becomes "data" plus the platform separator.
                aFolderPath  = aFolderPath. EndsWith(Path.DirectorySeparatorChar.ToString())? aFolderPath : aFolderPath + Path.DirectorySeparatorChar;
                // Each file name is built from a kind-specific prefix, the lower-cased library Id
                // and the shared suffix. A missing file makes the StreamReader constructor throw,
                // which skips all later kinds.
                if (someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.All) || someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.Scripts))
                {
                    aStreamReader = new StreamReader( aFolderPath + rs.af(36655) +this.Id.ToLower()+ rs.af(36638));
                    if (aStreamReader != null)
                    {
                        aSerializer = new XmlSerializer(typeof(ScriptDictionary));
                        ScriptDictionary aDictionary = (ScriptDictionary) aSerializer.Deserialize(aStreamReader);
                        aStreamReader.Close();
                        // Unlike LoadDictionaries, nothing is cleared beforehand; the parsed
                        // script dictionary goes straight to ReBuildScriptTree.
                        ReBuildScriptTree(aDictionary);
                    }
                }
                if (someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.All) || someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.BusinessTasks))
                {
                    aStreamReader = new StreamReader(  aFolderPath + rs.af(36623)+ this.Id.ToLower() + rs.af(36638));
                    if ( aStreamReader !=null)
                    {
                        aSerializer = new XmlSerializer(typeof(BusinessTaskDictionary));
                        BusinessTaskDictionary aDictionary = (BusinessTaskDictionary) aSerializer.Deserialize(aStreamReader);
                        aStreamReader.Close();
                        // Tasks are appended to the existing myBusinessTasks without clearing it
                        // and without qualifying ClassName, so calling this twice adds the same
                        // tasks twice.
                        foreach (BusinessTask aTask in aDictionary.Tasks)
                        {
                            aTask.BusinessLibraryId = this.Id;
                            aTask.Id = aTask.BusinessLibraryId +rs.af(220371)+ aTask.Name;
                            myBusinessTasks.Add(aTask);

                        }
                    }
                }
                if (someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.All) || someLoadingModes.Contains(RuntimeDynamicBusinessDictionary.LoadingMode.BusinessEntities))
                {                        
                    // Entities are appended the same way as tasks, with no TemplateClassName or
                    // format adjustment.
                    aStreamReader = new StreamReader( aFolderPath + rs.af(36530) + this.Id.ToLower() + rs.af(36638));
                    if ( aStreamReader != null)
                    {
                        aSerializer = new XmlSerializer(typeof(BusinessEntityDictionary));
                        BusinessEntityDictionary aDictionary = (BusinessEntityDictionary)aSerializer.Deserialize(aStreamReader);
                        aStreamReader.Close();
                        foreach (BusinessEntity aEntity in aDictionary.Entities)
                        {
                            aEntity.BusinessLibraryId = this.Id;
                            aEntity.Id = aEntity.BusinessLibraryId + rs.af(220371) + aEntity.Name;
                            myBusinessEntities.Add(aEntity);

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any read, parse or file error ends loading at that point and is logged as
                // MandatoryKO; items added before the failure stay in the collections.
                aTaskLog.AddTaskException(e, TaskResult.TaskResultCriticality.MandatoryKO);
            }
            finally
            {
                // Closes the last reader opened, which covers a reader left open when
                // deserialization threw; closing an already-closed StreamReader has no effect.
                if (aStreamReader != null)
                    aStreamReader.Close();
            }
            return aTaskLog;
        }



    }



    //###############################################################
    // end of class RuntimeDynamicBusinessLibrary
    //###############################################################

    //###############################################################
    // end of class RuntimeDynamicBusinessLibrary
}
