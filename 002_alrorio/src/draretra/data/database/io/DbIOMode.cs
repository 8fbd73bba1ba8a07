namespace draretra.data.database.io
{
    /// <summary>
    /// Whether a table is written to files or read from them.
    /// </summary>
    public enum DbIOMode
    {
        Export = 0,
        Import = 1
    }
}
