// Stand-in for the hidden UI strings of this assembly (see README, "Stand-ins"). It decodes
// nothing and holds no text: each index gives a stable token made from the index alone. The two
// indices that the code uses as absolute image URIs (new Uri(d.ij(n))) give the pack URI of a
// blank placeholder image named after their token, so that the program can start.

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
        if (aIndex == 14544 || aIndex == 14505)
        {
            return "pack://application:,,,/ext_docBird_wdl;component/view/resources/images/_" + aIndex + ".png";
        }
        return "_" + aIndex;
    }
}
