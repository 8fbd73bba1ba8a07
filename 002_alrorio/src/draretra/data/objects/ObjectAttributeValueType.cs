namespace draretra.data.objects
{
    /// <summary>
    /// What the value of an <see cref="ObjectAttribute"/> holds. Names that the code spells two
    /// ways share one value.
    /// </summary>
    public enum ObjectAttributeValueType
    {
        Constant = 0,
        ATTRIBUTE_VALUE_TYPE_STRING = Constant,
        text = 1,
        dateTime = 2,
        image = 3,
        BooleanOrString = 4,
        Value = 5,
        Script = 6,
        KindScript = Script,
        Information = 7
    }
}
