namespace ecm_standard_blb.tasks
{
    /// <summary>
    /// Base of the tasks run by a program: how far a run got, out of how many items.
    /// </summary>
    public abstract class RuntimeBusinessTask
    {
        #region Properties
        /// <summary>Gets or sets how many items the run has processed.</summary>
        public int CurrentIndex { get; set; }

        /// <summary>Gets or sets how many items the run processes; 0 while unknown.</summary>
        public int TotalCount { get; set; }
        #endregion
    }
}
