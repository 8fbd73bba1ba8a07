namespace draretra.data.database
{
    /// <summary>
    /// How the rows of a union query are added to the rows of a from statement.
    /// </summary>
    public enum DbDataQueryUnionType
    {
        All = 0
    }
}
