// Stand-in for the hidden initialisation hook of this assembly (see README, "Stand-ins").
// It does nothing.

/// <summary>
/// Stand-in for the hidden initialisation hook.
/// </summary>
internal static class a
{
    /// <summary>
    /// Does nothing.
    /// </summary>
    public static void ib()
    {
    }
}
