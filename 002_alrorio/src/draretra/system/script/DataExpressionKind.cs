namespace draretra.system.script
{
    /// <summary>
    /// What a data expression is evaluated as. Names that the code spells two ways share one
    /// value.
    /// </summary>
    public enum DataExpressionKind
    {
        Unknown = 0,
        String = 1,
        STRING = String,
        BOOLEAN = 2,
        AbsoluteFilePath = 3,
        OrderedList = 4,
        Script = 5,
        InformationValue = 6,
        TransformationScript = 7
    }
}
