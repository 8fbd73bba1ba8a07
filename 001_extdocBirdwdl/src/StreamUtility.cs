using System.IO;

/// <summary>
/// Stream helpers for <see cref="EmbeddedAssemblyLoader"/>.
/// </summary>
internal static class StreamUtility
{
    /// <summary>
    /// Copies what is left of a stream into a new memory stream, positioned at its start.
    /// </summary>
    public static MemoryStream ToMemoryStream(Stream aStream)
    {
        MemoryStream lMemory = new MemoryStream();
        aStream.CopyTo(lMemory);
        lMemory.Position = 0;
        return lMemory;
    }
}
