using draretra.system.tracking;
using ecm_standard_blb.tasks;

namespace ext_docBird_wdl.model
{
    /// <summary>
    /// Base of the executors that run a project's task on a worker thread: the log of the run
    /// and the task, read by the view for its status and progression.
    /// </summary>
    public abstract class DocBirdExecutor
    {
        #region Fields
        /// <summary>The log of the current or last run.</summary>
        protected TaskLog myTaskLog;

        /// <summary>The task of the current or last run.</summary>
        protected RuntimeBusinessTask myRuntimeBusinessTask;
        #endregion

        #region Methods
        /// <summary>Runs the task and saves its log.</summary>
        public abstract void Start();

        /// <summary>Gets the status of the run with the lines done (and to do, when known); "" before any run.</summary>
        public string GetTaskStatus()
        {
            if (myTaskLog == null)
            {
                return "";
            }
            RuntimeBusinessTask lTask = myRuntimeBusinessTask;
            if (lTask == null)
            {
                return myTaskLog.Task.Status.ToString();
            }
            return myTaskLog.Task.Status + " " + lTask.CurrentIndex + (lTask.TotalCount > 0 ? " / " + lTask.TotalCount : "");
        }

        /// <summary>Gets the progression of the run from 0 to 100; 0 while the total is unknown.</summary>
        public double GetTaskProgressionValue()
        {
            RuntimeBusinessTask lTask = myRuntimeBusinessTask;
            if (lTask == null || lTask.TotalCount <= 0)
            {
                return 0;
            }
            return System.Math.Min(100.0, lTask.CurrentIndex * 100.0 / lTask.TotalCount);
        }

        /// <summary>Gets the file the log of the last run is saved to; "" before any run.</summary>
        public string GetTaskLogFilePath()
        {
            return myTaskLog == null ? "" : myTaskLog.GetLogFilePath(TaskLog.LogMode.Instance);
        }
        #endregion
    }
}
