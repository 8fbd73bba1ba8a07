/*
 * Copies an application instance folder to a new temporary folder, loads it there with an
 * ApplicationManager, prints what the instance holds, exports its platform information and ends
 * the manager. Control runs straight through Main. CopyFolder makes the working copy, and Start
 * loads the settings and local platform information. The queries then read the manager and its
 * PlatformDataset, PrintTaskLog reports the logs of Start and of the export, and End closes the
 * run. The manager gets only the copy's path. The exit code is 0 only when loading completed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using alrorio.application;
using alrorio.data.platform;
using draretra.system.tasks;
using draretra.system.tracking;

namespace alrorio.example
{
    /// <summary>
    /// Loads an application instance folder (default: the sample beside this project) from a temporary
    /// copy, prints what the instance holds and exports its platform information into the copy.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no argument, the sample folder beside the source file is used; a relative
            // argument is resolved against the current directory.
            string lSourceFolder = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(GetProjectFolder(), "sample");
            // A new GUID in "N" form (32 hex digits, no hyphens) gives each run its own folder, so
            // CopyFolder meets no existing files, on which File.Copy without overwrite would
            // throw.
            string lFolder = Path.Combine(Path.GetTempPath(), "alrorio-example-" + Guid.NewGuid().ToString("N"));
            CopyFolder(lSourceFolder, lFolder);
            Console.WriteLine("Instance folder: " + lSourceFolder);
            Console.WriteLine("Working copy:    " + lFolder);

            ApplicationManager lManager = new ApplicationManager(new List<ApplicationManager.ApplicationLoadingMode>
                { ApplicationManager.ApplicationLoadingMode.LoadSettings, ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Local },
                lFolder, ApplicationManager.RuntimeMode.Normal);
            // Start must come before the queries below, which read what it loaded; they run even
            // if loading did not complete.
            lManager.Start();
            PrintTaskLog("Start", lManager.TaskLog);
            Console.WriteLine("Loaded: " + lManager.IsLoadCompleted);

            Console.WriteLine("Instance " + lManager.ApplicationInstanceName + ", licence module " + lManager.StandaloneApplicationModuleName +
                ", domain " + lManager.DomainName + ", execution level " + lManager.ExecutionLevel + " (" + lManager.GetExecutionLevelName() + ")");
            foreach (string tName in new[] { "Application", "Portal" })
            {
                ApplicationManager.Credential lCredential = lManager.GetCredential(tName);
                Console.WriteLine("Credential " + tName + ": login " + lCredential.Login + ", domain " + lCredential.DomainId);
            }

            PlatformDataset lPlatform = lManager.PlatformDataset;
            // Joins the link table of instance languages to APPLICATIONLANGUAGE on the language ID
            // and prints each linked language's name and UI culture; Field<long> throws if a link
            // row holds a null ID.
            Console.WriteLine("Instance languages: " + string.Join(", ", from tLink in lPlatform.Tables["APPLICATIONINSTANCE_APPLICATIONLANGUAGE"].AsEnumerable()
                join tLanguage in lPlatform.APPLICATIONLANGUAGE on tLink.Field<long>("APPLICATIONLANGUAGE_ID") equals tLanguage.ID
                select tLanguage["NAME"] + " (" + tLanguage.UICULTURE + ")"));
            foreach (PlatformDataset.APPLICATIONMODULERow tModule in lPlatform.APPLICATIONMODULE)
            {
                Console.WriteLine("Module " + tModule.NAME + ": url " + lManager.GetApplicationModuleInstanceUrl(tModule.NAME) +
                    ", folder " + lManager.GetApplicationModuleInstanceFolder(tModule.NAME) + ", languages " +
                    string.Join(", ", lManager.GetApplicationModuleLanguages(tModule).Select(tLanguage => tLanguage.UICULTURE)));
            }

            // Each key of the returned dictionary is used as a data module name; repository
            // modules print their path, the others their OLE DB connection string.
            foreach (DictionaryEntry tEntry in lManager.GetDatabaseNames())
            {
                DataModuleInstance lModule = lManager.GetDataModuleInstanceWithName((string)tEntry.Key);
                Console.WriteLine("Data module " + lModule.DataModuleName + " (" + lModule.Kind + "): " + (lModule.Kind == DataModuleInstance.DataModuleKind.Repository
                    ? "path " + lModule.Path : "OLEDB " + lModule.GetConnectionStringWithName(DataModuleInstance.ConnectionStringKind.OleDb)));
            }

            UISetting lUISetting = lManager.GetDomainLocalUISetting(null);
            Console.WriteLine("UI settings: " + lManager.GetLocalUISettingCount() + "; for this instance: " + lUISetting.Id + ", theme " + lUISetting.Theme + ", culture " + lUISetting.DefaultUICulture);
            EmailAccountSettings lEmail = lManager.GetEmailServerSettings("smtp");
            // A null result, meaning no settings under that name, is printed as "none".
            Console.WriteLine("E-mail server smtp: " + (lEmail == null ? "none" : lEmail.Host + ":" + lEmail.Port + ", ssl " + lEmail.IsSslEnabled + ", timeout " + lEmail.Timeout + ", login " + lEmail.Login));

            PrintTaskLog("Export", lManager.ExportPlatformInformation());
            Console.WriteLine("Exported: " + Path.Combine(lFolder, "data", "platform.xml"));

            // The status given to End follows IsLoadCompleted, as does the exit code below.
            lManager.End(lManager.IsLoadCompleted ? Task.TaskExecutionStatus.Completed : Task.TaskExecutionStatus.StoppedByError);
            Console.WriteLine("Trace: " + lManager.TaskLog.GetLogFilePath(TaskLog.LogMode.Foreground));
            return lManager.IsLoadCompleted ? 0 : 1;
        }

        /// <summary>Prints the errors, exceptions, warnings and messages of a log.</summary>
        private static void PrintTaskLog(string aName, TaskLog aTaskLog)
        {
            Console.WriteLine(aName + ": " + aTaskLog.TaskErrors.Count + " error(s), " + aTaskLog.TaskExceptions.Count + " exception(s), " +
                aTaskLog.TaskWarnings.Count + " warning(s), " + aTaskLog.TaskMessages.Count + " message(s)");
            // Results are printed grouped by kind in the order errors, exceptions, warnings,
            // messages; the message follows the title only when it is not empty.
            foreach (TaskResult tResult in aTaskLog.TaskErrors.Concat(aTaskLog.TaskExceptions).Concat(aTaskLog.TaskWarnings).Concat(aTaskLog.TaskMessages))
            {
                Console.WriteLine("  " + tResult.Kind + ": " + tResult.Title.GetLabel() + (tResult.Message == "" ? "" : " - " + tResult.Message));
            }
        }

        /// <summary>Copies a folder with its files and subfolders.</summary>
        private static void CopyFolder(string aSourceFolder, string aTargetFolder)
        {
            Directory.CreateDirectory(aTargetFolder);
            // Files are copied first, then each subfolder is copied recursively under the same
            // name; CreateDirectory makes the target folder at every level.
            foreach (string tFile in Directory.GetFiles(aSourceFolder))
            {
                File.Copy(tFile, Path.Combine(aTargetFolder, Path.GetFileName(tFile)));
            }
            foreach (string tFolder in Directory.GetDirectories(aSourceFolder))
            {
                CopyFolder(tFolder, Path.Combine(aTargetFolder, Path.GetFileName(tFolder)));
            }
        }

        /// <summary>The folder of this project (where this source file was compiled from).</summary>
        private static string GetProjectFolder([CallerFilePath] string aSourceFilePath = "")
        {
            // CallerFilePath is filled in at compile time with this source file's path, so the
            // result is the project folder on the build machine, and the default sample folder is
            // found only if that path exists where the program runs.
            return Path.GetDirectoryName(aSourceFilePath);
        }
    }
}
