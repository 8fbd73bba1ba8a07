namespace draretra.data.database
{
    /// <summary>
    /// Names of the level table, its columns and the level fields of the tree queries.
    /// </summary>
    public static class Level
    {
        #region Constants
        /// <summary>Alias of the field giving the nested level of a node.</summary>
        public const string LEVEL_FIELD_NAME_NESTED_LEVEL = "NESTED_LEVEL";

        /// <summary>Alias of the field giving the description of a node.</summary>
        public const string LEVEL_FIELD_NAME_NODE_DESCRIPTION = "NODE_DESCRIPTION";

        /// <summary>Alias of the field giving the name of a node.</summary>
        public const string LEVEL_FIELD_NAME_NODE_NAME = "NODE_NAME";

        /// <summary>Name of the level table.</summary>
        public const string DEV_LEVEL_TABLE_NAME = "DEV_LEVEL";

        /// <summary>Alias of the level table when it gives the type of a level.</summary>
        public const string DEV_LEVEL_TYPE_TABLE_ALIAS = "DEV_LEVEL_TYPE";

        /// <summary>Column of the level id.</summary>
        public const string DEV_LEVEL_TABLE_LEVEL_ID = "LEVEL_ID";

        /// <summary>Column of the runtime type id of a level.</summary>
        public const string DEV_LEVEL_TABLE_LEVEL_RUNTIME_TYPE_ID = "LEVEL_RUNTIME_TYPE_ID";

        /// <summary>Alias of the field giving the type id of the parent group.</summary>
        public const string OBJECT_GROUP_PARENT_TYPE_ID = "PARENT_TYPE_ID";

        /// <summary>Alias of the field giving the type id of the child group.</summary>
        public const string OBJECT_GROUP_CHILD_TYPE_ID = "CHILD_TYPE_ID";

        private const string DEV_LEVEL_DATA_MODULE = "DEV_LEVEL_MODULE";
        private const string DEV_LEVEL_TREE_TABLE_NAME = "DEV_LEVEL_TREE";
        private const string DEV_LEVEL_TREE_TABLE_ALIAS = "LEVEL_TREE";
        #endregion

        #region Methods
        /// <summary>Gets the data module holding the level tables.</summary>
        public static string GetDevLevelDataModuleAlias()
        {
            return DEV_LEVEL_DATA_MODULE;
        }

        /// <summary>Gets the name of the level tree table.</summary>
        public static string GetDevLevelTableFullAlias()
        {
            return DEV_LEVEL_TREE_TABLE_NAME;
        }

        /// <summary>Gets the alias of the level tree table in a query.</summary>
        public static string GetDevLevelTableAlias()
        {
            return DEV_LEVEL_TREE_TABLE_ALIAS;
        }
        #endregion
    }
}
