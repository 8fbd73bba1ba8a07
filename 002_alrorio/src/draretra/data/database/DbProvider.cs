namespace draretra.data.database
{
    /// <summary>
    /// The kind of database behind a data module. Names that the code spells two ways share one
    /// value.
    /// </summary>
    public enum DbProvider
    {
        DB_PROVIDER_UNSUPPORTED = 0,
        DB_PROVIDER_ODBC = 1,
        DB_PROVIDER_OLEDB = 2,
        DB_PROVIDER_MYSQL = 3,
        mysql = DB_PROVIDER_MYSQL,
        DB_PROVIDER_MSSQL = 4,
        DB_PROVIDER_MSSQL_2005 = 5,
        DB_PROVIDER_ORACLE = 6,
        xml = 7
    }
}
