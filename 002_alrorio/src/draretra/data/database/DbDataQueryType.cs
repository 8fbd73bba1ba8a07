namespace draretra.data.database
{
    /// <summary>
    /// What a data query does.
    /// </summary>
    public enum DbDataQueryType
    {
        SelectSimple = 0,
        UpdateSimple = 1,
        DeleteSimple = 2,
        InsertSimple = 3,
        DuplicateSimple = 4,
        CreateTable = 5
    }
}
