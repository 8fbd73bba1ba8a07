using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using draretra.system.tasks;

namespace draretra.system.tracking
{
    /// <summary>
    /// Keeps the results of a task by kind (messages, checkpoints, warnings, errors, exceptions),
    /// follows the task's execution, hands its results on to a parent log, and is saved to and
    /// loaded from XML.
    /// </summary>
    public class TaskLog
    {
        #region Enums
        /// <summary>
        /// How a log is kept. keepErrors hands only errors and exceptions on to the parent;
        /// Foreground and Instance logs are written to their file when their task ends.
        /// </summary>
        public enum LogMode
        {
            Default = 0,
            NoLog,
            keepErrors,
            Buffered,
            Unknown,
            Background,
            Foreground,
            Instance,
            All,
            CommandLine,
            Enabled
        }
        #endregion

        #region Fields
        /// <summary>The XML namespace of the project's documents.</summary>
        public const string XmlNamespace = "http://www.w3.org/2001/galdevio.xsd";

        private string myId = "";
        private LogMode myLogMode = LogMode.Default;
        private TaskLog myParentTaskLog;
        private string myLogFilePath = "";
        private Task myTask = new Task();
        private TaskResult.TaskResultLevel myResultLevel = TaskResult.TaskResultLevel.Ok;
        private List<TaskResult> myTaskMessages = new List<TaskResult>();
        private List<TaskResult> myTaskCheckpoints = new List<TaskResult>();
        private List<TaskResult> myTaskWarnings = new List<TaskResult>();
        private List<TaskResult> myTaskErrors = new List<TaskResult>();
        private List<TaskResult> myTaskExceptions = new List<TaskResult>();
        #endregion

        #region Constructors
        /// <summary>Creates a standalone log.</summary>
        public TaskLog()
        {
        }

        /// <summary>Creates a standalone log kept in the given mode.</summary>
        public TaskLog(LogMode aLogMode)
        {
            myLogMode = aLogMode;
        }

        /// <summary>Creates a child log whose results <see cref="MergeParentTaskResults"/> hands on.</summary>
        public TaskLog(TaskLog aParentTaskLog)
        {
            myParentTaskLog = aParentTaskLog;
        }

        /// <summary>Creates a child log kept in the given mode.</summary>
        public TaskLog(TaskLog aParentTaskLog, LogMode aLogMode)
        {
            myParentTaskLog = aParentTaskLog;
            myLogMode = aLogMode;
        }

        /// <summary>
        /// Creates a log written to the file <c>aLogFilePathPrefix + aName + ".xml"</c>; the name
        /// is also the task's name.
        /// </summary>
        public TaskLog(string aLogFilePathPrefix, string aName, LogMode aLogMode)
        {
            myLogMode = aLogMode;
            myTask.Name = aName ?? "";
            SetLogFile(aLogFilePathPrefix, aName, "");
        }
        #endregion

        #region Properties
        /// <summary>Gets or sets the id of the log.</summary>
        public string Id { get { return myId; } set { myId = value; } }

        /// <summary>Gets the mode the log is kept in.</summary>
        public LogMode Mode { get { return myLogMode; } }

        /// <summary>Gets the task the log follows.</summary>
        public Task Task { get { return myTask; } }

        /// <summary>Gets the overall level of the log.</summary>
        public TaskResult.TaskResultLevel ResultLevel { get { return myResultLevel; } }

        /// <summary>Gets the messages.</summary>
        public List<TaskResult> TaskMessages { get { return myTaskMessages; } }

        /// <summary>Gets the checkpoints.</summary>
        public List<TaskResult> TaskCheckpoints { get { return myTaskCheckpoints; } }

        /// <summary>Gets the warnings.</summary>
        public List<TaskResult> TaskWarnings { get { return myTaskWarnings; } }

        /// <summary>Gets the errors.</summary>
        public List<TaskResult> TaskErrors { get { return myTaskErrors; } }

        /// <summary>Gets the exceptions.</summary>
        public List<TaskResult> TaskExceptions { get { return myTaskExceptions; } }
        #endregion

        #region Adding results
        /// <summary>Adds a message.</summary>
        public TaskResult AddTaskMessage(string aTitle, TaskResult.TaskResultCriticality aCriticality, string aSource)
        {
            return Add(new TaskResult(TaskResult.TaskResultKind.Message, aTitle, aCriticality, aSource, ""));
        }

        /// <summary>Adds a checkpoint.</summary>
        public TaskResult AddTaskCheckpoint(string aTitle, TaskResult.TaskResultCriticality aCriticality, string aSource = "")
        {
            return Add(new TaskResult(TaskResult.TaskResultKind.Checkpoint, aTitle, aCriticality, aSource, ""));
        }

        /// <summary>Adds a warning.</summary>
        public TaskResult AddTaskWarning(string aTitle, TaskResult.TaskResultCriticality aCriticality, string aSource = "")
        {
            return Add(new TaskResult(TaskResult.TaskResultKind.Warning, aTitle, aCriticality, aSource, ""));
        }

        /// <summary>Adds an error with a title, a source and a detailed message.</summary>
        public TaskResult AddTaskError(string aTitle, TaskResult.TaskResultCriticality aCriticality, string aSource, string aMessage)
        {
            return Add(new TaskResult(TaskResult.TaskResultKind.Error, aTitle, aCriticality, aSource, aMessage));
        }

        /// <summary>Adds an error with a title, a source, a detailed message and a code, kept in the detail as "CODE".</summary>
        public TaskResult AddTaskError(string aTitle, TaskResult.TaskResultCriticality aCriticality, string aSource, string aMessage, string aCode)
        {
            TaskResult lResult = AddTaskError(aTitle, aCriticality, aSource, aMessage);
            lResult.Detail.AddAttribute("CODE", aCode ?? "", data.objects.ObjectAttributeValueType.Constant);
            return lResult;
        }

        /// <summary>Adds an error whose title is its message.</summary>
        public TaskResult AddTaskError(TaskResult.TaskResultCriticality aCriticality, string aSource, string aMessage)
        {
            return AddTaskError(aMessage, aCriticality, aSource, aMessage);
        }

        /// <summary>Adds an exception; its text and stack go into the message.</summary>
        public TaskResult AddTaskException(Exception aException, TaskResult.TaskResultCriticality aCriticality, string aSource = "", string aMessage = "")
        {
            string lTitle = aException == null ? "" : aException.Message;
            string lMessage = (aMessage ?? "") + (aException == null ? "" : aException.ToString());
            return Add(new TaskResult(TaskResult.TaskResultKind.Exception, lTitle, aCriticality, aSource, lMessage));
        }

        /// <summary>Adds every result of another log to this one.</summary>
        public void AddTaskResults(TaskLog aTaskLog)
        {
            if (aTaskLog == null || aTaskLog == this)
            {
                return;
            }
            foreach (TaskResult lResult in aTaskLog.AllResults())
            {
                Add(lResult);
            }
        }

        /// <summary>
        /// Hands this log's results on to its parent: all of them, or only the errors and
        /// exceptions for a keepErrors log.
        /// </summary>
        public void MergeParentTaskResults()
        {
            if (myParentTaskLog == null)
            {
                return;
            }
            foreach (TaskResult lResult in AllResults())
            {
                if (myLogMode != LogMode.keepErrors || lResult.Kind == TaskResult.TaskResultKind.Error || lResult.Kind == TaskResult.TaskResultKind.Exception)
                {
                    myParentTaskLog.Add(lResult);
                }
            }
        }

        /// <summary>Drops the checkpoints.</summary>
        public void ClearTaskCheckpoints()
        {
            myTaskCheckpoints.Clear();
        }

        /// <summary>Sets the overall level of the log.</summary>
        public void SetResultLevel(TaskResult.TaskResultLevel aLevel)
        {
            myResultLevel = aLevel;
        }

        /// <summary>Sets the overall level of the log from its number (1 Ok, 0 Error).</summary>
        public void SetResultLevel(int aLevel)
        {
            myResultLevel = (TaskResult.TaskResultLevel)aLevel;
        }

        private TaskResult Add(TaskResult aResult)
        {
            switch (aResult.Kind)
            {
                case TaskResult.TaskResultKind.Message: myTaskMessages.Add(aResult); break;
                case TaskResult.TaskResultKind.Checkpoint: myTaskCheckpoints.Add(aResult); break;
                case TaskResult.TaskResultKind.Warning: myTaskWarnings.Add(aResult); break;
                case TaskResult.TaskResultKind.Error: myTaskErrors.Add(aResult); break;
                default: myTaskExceptions.Add(aResult); break;
            }
            return aResult;
        }

        private IEnumerable<TaskResult> AllResults()
        {
            return myTaskMessages.Concat(myTaskCheckpoints).Concat(myTaskWarnings).Concat(myTaskErrors).Concat(myTaskExceptions).ToList();
        }
        #endregion

        #region Queries
        /// <summary>Tells whether the log holds errors.</summary>
        public bool HasTaskErrors() { return myTaskErrors.Count > 0; }

        /// <summary>Tells whether the log holds exceptions.</summary>
        public bool HasTaskExceptions() { return myTaskExceptions.Count > 0; }

        /// <summary>Tells whether the log holds warnings.</summary>
        public bool HasTaskWarnings() { return myTaskWarnings.Count > 0; }

        /// <summary>Tells whether the log holds errors or exceptions.</summary>
        public bool HasTaskErrorsOrExceptions() { return HasTaskErrors() || HasTaskExceptions(); }

        /// <summary>Tells whether the log holds errors, exceptions or warnings.</summary>
        public bool HasTaskErrorsOrExceptionsOrWarnings() { return HasTaskErrorsOrExceptions() || HasTaskWarnings(); }
        #endregion

        #region Task
        /// <summary>Sets the id, name and description of the task.</summary>
        public void Task_SetGeneralProperties(string aId, string aName, string aDescription)
        {
            myTask.Id = aId;
            myTask.Name = aName;
            myTask.Description = aDescription;
        }

        /// <summary>Marks the task as running.</summary>
        public void Task_Start()
        {
            myTask.State = Task.TaskExecutionState.Running;
            myTask.Status = Task.TaskExecutionStatus.Running;
            myTask.StartDate = DateTime.Now;
            myTask.EndDate = null;
        }

        /// <summary>Ends the task as completed.</summary>
        public void Task_Complete() { EndTask(Task.TaskExecutionStatus.Completed); }

        /// <summary>Ends the task as stopped.</summary>
        public void Task_Stop() { EndTask(Task.TaskExecutionStatus.Stopped); }

        /// <summary>Ends the task as stopped by an error.</summary>
        public void Task_StopByError() { EndTask(Task.TaskExecutionStatus.StoppedByError); }

        /// <summary>Ends the task as stopped by an exception.</summary>
        public void Task_StopByException() { EndTask(Task.TaskExecutionStatus.StoppedByException); }

        /// <summary>Ends the task as stopped by the user.</summary>
        public void Task_StopByUser() { EndTask(Task.TaskExecutionStatus.StoppedByUser); }

        private void EndTask(Task.TaskExecutionStatus aStatus)
        {
            myTask.State = Task.TaskExecutionState.Stopped;
            myTask.Status = aStatus;
            myTask.EndDate = DateTime.Now;
            // A traced log is written when its task ends.
            if ((myLogMode == LogMode.Foreground || myLogMode == LogMode.Instance) && myLogFilePath != "")
            {
                SaveXmlRoot();
            }
        }
        #endregion

        #region Files and XML
        /// <summary>
        /// Sets the file the log is written to: <c>aLogFilePathPrefix + aName + aExtension</c>,
        /// with ".xml" when no extension is given.
        /// </summary>
        public void SetLogFile(string aLogFilePathPrefix, string aName, string aExtension)
        {
            string lPath = (aLogFilePathPrefix ?? "") + (aName ?? "") + (string.IsNullOrEmpty(aExtension) ? ".xml" : aExtension);
            myLogFilePath = lPath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>Gets the file the log is written to ("" when it has none).</summary>
        public string GetLogFilePath(LogMode aLogMode)
        {
            return myLogFilePath;
        }

        /// <summary>Writes the log to its file, creating the folder if needed.</summary>
        public void SaveXmlRoot()
        {
            if (myLogFilePath == "")
            {
                return;
            }
            string lFolder = Path.GetDirectoryName(Path.GetFullPath(myLogFilePath));
            Directory.CreateDirectory(lFolder);
            File.WriteAllText(myLogFilePath, ToXml());
        }

        /// <summary>Writes the log, its task and its results as XML.</summary>
        public string ToXml()
        {
            XNamespace lNs = XmlNamespace;
            XElement lTask = new XElement(lNs + "task",
                new XAttribute("id", myTask.Id ?? ""),
                new XAttribute("name", myTask.Name ?? ""),
                new XAttribute("description", myTask.Description ?? ""),
                new XAttribute("state", myTask.State.ToString()),
                new XAttribute("status", myTask.Status.ToString()),
                new XAttribute("currentIndex", myTask.CurrentIndex),
                XElement.Parse(myTask.Detail.ToXml()));
            if (myTask.StartDate.HasValue) lTask.Add(new XAttribute("start", myTask.StartDate.Value.ToString("o")));
            if (myTask.EndDate.HasValue) lTask.Add(new XAttribute("end", myTask.EndDate.Value.ToString("o")));
            XElement lRoot = new XElement(lNs + "taskLog",
                new XAttribute("id", myId ?? ""),
                new XAttribute("mode", myLogMode.ToString()),
                new XAttribute("level", myResultLevel.ToString()),
                lTask,
                new XElement(lNs + "results", AllResults().Select(r => r.ToXElement())));
            return lRoot.ToString();
        }

        /// <summary>
        /// Reads a log written by <see cref="ToXml"/>. A text that does not parse gives null and
        /// an error in <paramref name="aTaskLog"/>.
        /// </summary>
        public static TaskLog LoadFromXmlString(string aXml, bool aIsCheckXml, TaskLog aTaskLog)
        {
            try
            {
                XNamespace lNs = XmlNamespace;
                XElement lRoot = XElement.Parse(aXml);
                TaskLog lLog = new TaskLog(Enum.Parse<LogMode>((string)lRoot.Attribute("mode") ?? "Default"));
                lLog.myId = (string)lRoot.Attribute("id") ?? "";
                lLog.myResultLevel = Enum.Parse<TaskResult.TaskResultLevel>((string)lRoot.Attribute("level") ?? "Ok");
                XElement lTask = lRoot.Element(lNs + "task");
                if (lTask != null)
                {
                    lLog.myTask.Id = (string)lTask.Attribute("id");
                    lLog.myTask.Name = (string)lTask.Attribute("name");
                    lLog.myTask.Description = (string)lTask.Attribute("description");
                    lLog.myTask.State = Enum.Parse<Task.TaskExecutionState>((string)lTask.Attribute("state"));
                    lLog.myTask.Status = Enum.Parse<Task.TaskExecutionStatus>((string)lTask.Attribute("status"));
                    lLog.myTask.CurrentIndex = (long)lTask.Attribute("currentIndex");
                    lLog.myTask.StartDate = (DateTime?)lTask.Attribute("start");
                    lLog.myTask.EndDate = (DateTime?)lTask.Attribute("end");
                    if (lTask.HasElements)
                    {
                        lLog.myTask.Detail = data.objects.ObjectDetail.LoadFromXmlString(lTask.Elements().First().ToString(), false, aTaskLog);
                    }
                }
                XElement lResults = lRoot.Element(lNs + "results");
                if (lResults != null)
                {
                    foreach (XElement lResult in lResults.Elements(lNs + "result"))
                    {
                        lLog.Add(TaskResult.FromXElement(lResult));
                    }
                }
                return lLog;
            }
            catch (Exception lException)
            {
                if (aTaskLog != null)
                {
                    aTaskLog.AddTaskException(lException, TaskResult.TaskResultCriticality.Error, "TaskLog.LoadFromXmlString");
                }
                return null;
            }
        }

        /// <summary>
        /// Reads a log from a file written by <see cref="SaveXmlRoot"/>; the loaded log keeps
        /// that file as its own. A missing or broken file gives null and an error in
        /// <paramref name="aTaskLog"/>.
        /// </summary>
        public static TaskLog Load(string aLogFilePath, bool aIsCheckXml, TaskLog aTaskLog)
        {
            try
            {
                TaskLog lLog = LoadFromXmlString(File.ReadAllText(aLogFilePath), aIsCheckXml, aTaskLog);
                if (lLog != null)
                {
                    lLog.myLogFilePath = aLogFilePath;
                }
                return lLog;
            }
            catch (Exception lException)
            {
                if (aTaskLog != null)
                {
                    aTaskLog.AddTaskException(lException, TaskResult.TaskResultCriticality.Error, "TaskLog.Load");
                }
                return null;
            }
        }
        #endregion
    }
}
