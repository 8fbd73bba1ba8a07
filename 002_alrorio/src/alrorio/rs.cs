// Stand-in for the hidden resource-name strings of this library (see README, "Stand-ins"). It
// decodes nothing and holds no text: each index gives a stable token made from the index alone.

/// <summary>
/// Stand-in for the hidden resource-name strings: returns a stable token for an index.
/// </summary>
internal static class rs
{
    /// <summary>
    /// Returns the token that stands for the string of the given index.
    /// </summary>
    public static string af(int aIndex)
    {
        return "_" + aIndex;
    }
}
