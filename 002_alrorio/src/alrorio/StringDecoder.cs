// Stand-in for the hidden string table of this library (see README, "Stand-ins"). It decodes
// nothing and holds no text: each index gives a stable token made from the index alone.

/// <summary>
/// Stand-in for the hidden string table: returns a stable token for an index.
/// </summary>
internal static class StringDecoder
{
    /// <summary>
    /// Returns the token that stands for the string of the given index.
    /// </summary>
    public static string Decode(int aIndex)
    {
        return "_" + aIndex;
    }
}
