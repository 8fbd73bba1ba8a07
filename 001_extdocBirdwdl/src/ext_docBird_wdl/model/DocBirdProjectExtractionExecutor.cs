/*
 * Runs one table-file transformation for the project selected in the main window and records the
 * run in a task log. Start takes the project's current option profile and rebuilds the input and
 * output repository files from the profile's XML strings. It gives each file its configuration and
 * template, then sets the mapping and a line limit on a transform task. It runs the task with the
 * main view's script interpreter and a new connection manager, and copies the results and final
 * index into the log. Errors and caught exceptions are recorded as not blocking, and the log is
 * stopped and saved afterwards.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using draretra.data.repository;
using draretra.system.script;
using draretra.system.tracking;
using ext_docBird_wdl.view;
using draretra.data.objects;
using alrorio.database;
using ecm_standard_blb.tasks;


namespace ext_docBird_wdl.model
{
    /// <summary>
    /// Represents the DocBirdProjectExtractionExecutor.
    /// </summary>
    [XmlType("DocBirdProjectExtractionExecutor", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlRoot("DocBirdProjectExtractionExecutor", Namespace = "http://www.w3.org/2001/galdevio.xsd", IsNullable = false)]
    public class DocBirdProjectExtractionExecutor : DocBirdExecutor
    {
        #region Constructor
        /// <summary>
        /// MainWindowRef.
        /// </summary>
        private Window_Main MainWindowRef = null;
        /// <summary>
        /// DocBirdProjectExtractionExecutor.
        /// </summary>
        public DocBirdProjectExtractionExecutor(Window_Main aMainWindow)
        {
            // Start reads project, directory, license and interpreter state through this window on
            // each call, so a selection changed after construction is picked up.
            MainWindowRef = aMainWindow;
        }
        #endregion
        #region MainMethods
        /// <summary>
        /// Start.
        /// </summary>
        public override void Start()
        {
            // The log path is the main view's directory plus "\TaskLog_" and the selected
            // project's UniqueId, giving one log per project. This line and the two after it sit
            // outside the try block, so an exception here is not caught below.
            string lTaskLogPath = MainWindowRef.MainView.DirectoryPath + "\\TaskLog_" + MainWindowRef.MainView.SelectedProject.UniqueId;
            myTaskLog = new TaskLog(lTaskLogPath, "GaldeVioProject_Extraction", TaskLog.LogMode.Instance);
            // Task_Start comes before the try so that Task_Stop and SaveXmlRoot below close a log
            // that was started.
            myTaskLog.Task_Start();
            try
            {
                if (MainWindowRef != null)
                {
                    // A null profile for CurrentOptionProfileId sends control to the error branch,
                    // and no task is built.
                    DocBirdProjectOptionProfile lOptionProfile = MainWindowRef.MainView.SelectedProject.GetOptionProfileWithId(MainWindowRef.MainView.SelectedProject.CurrentOptionProfileId);
                    if (lOptionProfile != null)
                    {
                        DbConnectionManager lDbConnectionManager = new DbConnectionManager();
                        // A new task and connection manager are created on each Start, replacing
                        // the task left in the inherited field by any earlier run.
                        myRuntimeBusinessTask = new RuntimeBusinessTask_TransformTableFileToTableFile();
                        // The Input expression is read as a string with kind Unknown and null
                        // context, then parsed into a RepositoryFile by LoadFromXmlString.
                        string lInputFileItemAsString = lOptionProfile.Input.GetStringValue(DataExpressionKind.Unknown, null, null);
                        (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).InputFile = RepositoryFile.LoadFromXmlString(lInputFileItemAsString);
                        // A missing input definition is logged as not blocking, and the later
                        // steps, including Execute, still run.
                        if ((myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).InputFile == null)
                        {
                            myTaskLog.AddTaskError("The InputFile is missing the definition...", TaskResult.TaskResultCriticality.NotBlocking, "", "");
                        }
                        else
                        {
                            (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).InputFile.Configuration = lOptionProfile.Input.Configuration;
                            (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).InputFile.Configuration.TemplateDefinitionObject = MainWindowRef.MainView.SelectedProject.GetTemplateWithId(lOptionProfile.Input.Configuration.TemplateDefinitionReference.ObjectId);
                            (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).InputFile.PropertyStatement = new ObjectDetail();
                            (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).InputFile.PropertyStatement.AddAttribute("Name", "File", ObjectAttributeValueType.Constant);
                        }
                        // The output file is built like the input: parsed from the Output string,
                        // given the profile's configuration and the template found by ObjectId in
                        // the project, and given a property statement whose Name attribute is the
                        // constant "File".
                        string lOutputFileItemAsString = lOptionProfile.Output.GetStringValue(DataExpressionKind.Unknown, null, null);
                        (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).OutputFile = RepositoryFile.LoadFromXmlString(lOutputFileItemAsString);
                        if ((myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).OutputFile == null)
                        {
                            myTaskLog.AddTaskError("The OutputFile is missing the definition...", TaskResult.TaskResultCriticality.NotBlocking, "", "");
                        }
                        else
                        {
                            (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).OutputFile.Configuration = lOptionProfile.Output.Configuration;
                            (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).OutputFile.Configuration.TemplateDefinitionObject = MainWindowRef.MainView.SelectedProject.GetTemplateWithId(lOptionProfile.Output.Configuration.TemplateDefinitionReference.ObjectId);
                            (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).OutputFile.PropertyStatement = new ObjectDetail();
                            (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).OutputFile.PropertyStatement.AddAttribute("Name", "File", ObjectAttributeValueType.Constant);
                        }
                        (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).Mapping = MainWindowRef.MainView.SelectedProject.GetMappingWithId(lOptionProfile.MappingId);
                        (myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).MaximumLineNumber = MainWindowRef.MainView.LicenseManager.IsActive == true ? -1 : 100;
                        // Before this call MaximumLineNumber is set to -1 when the license manager
                        // reports active and 100 otherwise. The results returned by Execute are
                        // appended to the log.
                        myTaskLog.AddTaskResults((myRuntimeBusinessTask as RuntimeBusinessTask_TransformTableFileToTableFile).Execute(MainWindowRef.MainView.ScriptInterpreter, lDbConnectionManager));
                        // CurrentIndex is copied after Execute returns, so the saved log records
                        // how far the task got.
                        myTaskLog.Task.CurrentIndex = myRuntimeBusinessTask.CurrentIndex;
                    }
                    else
                    {
                        myTaskLog.AddTaskError("The OptionProfile " + MainWindowRef.MainView.SelectedProject.CurrentOptionProfileId + " cannot be found...", TaskResult.TaskResultCriticality.NotBlocking, "OptionProfile", "");
                    }
                }
            }
            catch (Exception anException)
            {
                // Exceptions from building or executing the task are logged instead of rethrown,
                // so control still reaches the stop and save below.
                myTaskLog.AddTaskException(anException, TaskResult.TaskResultCriticality.NotBlocking, "");
            }
            // Stop and save follow the catch, so a log is written both after normal completion and
            // after a caught exception.
            myTaskLog.Task_Stop();
            myTaskLog.SaveXmlRoot();
        }
        #endregion
    }
}
