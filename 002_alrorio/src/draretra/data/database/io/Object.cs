namespace draretra.data.database.io
{
    /// <summary>
    /// Names of the columns of the object (group) tables.
    /// </summary>
    public static class Object
    {
        #region Constants
        /// <summary>Column of the level of an object group.</summary>
        public const string DO_COLS_GROUP_LEVEL = "GROUP_LEVEL";

        /// <summary>Column of the name of an object.</summary>
        public const string DO_COLS_NAME = "NAME";
        #endregion
    }
}
