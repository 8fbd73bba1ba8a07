using System;
using draretra.data.objects;

namespace draretra.system.tasks
{
    /// <summary>
    /// The task a <see cref="draretra.system.tracking.TaskLog"/> follows: its identity, its
    /// execution state and status, how far it got and its named details.
    /// </summary>
    public class Task
    {
        #region Enums
        /// <summary>
        /// Whether the task is running.
        /// </summary>
        public enum TaskExecutionState
        {
            NotStarted = 0,
            Running = 1,
            Stopped = 2
        }

        /// <summary>
        /// How the task ended, or that it has not ended yet.
        /// </summary>
        public enum TaskExecutionStatus
        {
            None = 0,
            Running = 1,
            Completed = 2,
            Stopped = 3,
            StoppedByError = 4,
            StoppedByException = 5,
            StoppedByUser = 6
        }
        #endregion

        #region Fields
        private string myId = "";
        private string myName = "";
        private string myDescription = "";
        private TaskExecutionState myState = TaskExecutionState.NotStarted;
        private TaskExecutionStatus myStatus = TaskExecutionStatus.None;
        private long myCurrentIndex = 0;
        private DateTime? myStartDate;
        private DateTime? myEndDate;
        private ObjectDetail myDetail = new ObjectDetail();
        #endregion

        #region Properties
        /// <summary>Gets or sets the id of the task.</summary>
        public string Id { get { return myId; } set { myId = value; } }

        /// <summary>Gets or sets the name of the task.</summary>
        public string Name { get { return myName; } set { myName = value; } }

        /// <summary>Gets or sets the description of the task.</summary>
        public string Description { get { return myDescription; } set { myDescription = value; } }

        /// <summary>Gets or sets whether the task runs.</summary>
        public TaskExecutionState State { get { return myState; } set { myState = value; } }

        /// <summary>Gets or sets how the task ended.</summary>
        public TaskExecutionStatus Status { get { return myStatus; } set { myStatus = value; } }

        /// <summary>Gets or sets how many items the task has processed.</summary>
        public long CurrentIndex { get { return myCurrentIndex; } set { myCurrentIndex = value; } }

        /// <summary>Gets or sets when the task started.</summary>
        public DateTime? StartDate { get { return myStartDate; } set { myStartDate = value; } }

        /// <summary>Gets or sets when the task ended.</summary>
        public DateTime? EndDate { get { return myEndDate; } set { myEndDate = value; } }

        /// <summary>Gets or sets the named details of the task.</summary>
        public ObjectDetail Detail { get { return myDetail; } set { myDetail = value ?? new ObjectDetail(); } }
        #endregion

        #region Methods
        /// <summary>
        /// Reads an execution state from its stored name or number; anything else is NotStarted.
        /// </summary>
        public static TaskExecutionState GetTaskExecutionState(object aValue)
        {
            TaskExecutionState lState;
            if (aValue != null && aValue != DBNull.Value && Enum.TryParse(aValue.ToString(), true, out lState) && Enum.IsDefined(lState))
            {
                return lState;
            }
            return TaskExecutionState.NotStarted;
        }

        /// <summary>
        /// Reads an execution status from its stored name or number; anything else is None.
        /// </summary>
        public static TaskExecutionStatus GetTaskExecutionStatus(object aValue)
        {
            TaskExecutionStatus lStatus;
            if (aValue != null && aValue != DBNull.Value && Enum.TryParse(aValue.ToString(), true, out lStatus) && Enum.IsDefined(lStatus))
            {
                return lStatus;
            }
            return TaskExecutionStatus.None;
        }
        #endregion
    }
}
