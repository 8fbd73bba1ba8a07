// Stand-in for the hidden UI strings of this assembly (see README, "Stand-ins"). It decodes
// nothing and holds no text: each index gives a stable token made from the index alone.

/// <summary>
/// Stand-in for the hidden UI strings: returns a stable token for an index.
/// </summary>
internal static class d
{
    /// <summary>
    /// Returns the token that stands for the string of the given index.
    /// </summary>
    public static string ij(int aIndex)
    {
        return "_" + aIndex;
    }
}
