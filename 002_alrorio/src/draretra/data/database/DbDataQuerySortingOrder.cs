namespace draretra.data.database
{
    /// <summary>
    /// How the rows are sorted on a field.
    /// </summary>
    public enum DbDataQuerySortingOrder
    {
        Ascending = 0,
        Descending = 1,
        RandomOrder = 2
    }
}
