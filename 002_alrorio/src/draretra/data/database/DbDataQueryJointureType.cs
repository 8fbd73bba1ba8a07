namespace draretra.data.database
{
    /// <summary>
    /// How a table of a from statement is joined to the tables before it.
    /// </summary>
    public enum DbDataQueryJointureType
    {
        NoJointure = 0,
        LeftOuterJointure = 1,
        RightOuterJointure = 2,
        FullOuterJointure = 3,
        InnerJointure = 4
    }
}
