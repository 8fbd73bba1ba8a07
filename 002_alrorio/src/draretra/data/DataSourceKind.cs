namespace draretra.data
{
    /// <summary>
    /// Where a piece of information is loaded from. Names that the code uses for one source
    /// share one value: a dictionary's DefaultFile and LocalFile are handed to the library
    /// loader as its Resource and File, and the list given for the central dictionary's
    /// WebService is also the libraries' list for the CentralDictionary service; the editor
    /// stores a settings reference held in its DataString as DocumentFile.
    /// </summary>
    public enum DataSourceKind
    {
        None = 0,
        Resource = 1,
        DefaultFile = Resource,
        File = 2,
        LocalFile = File,
        CentralDictionary = 3,
        WebService = CentralDictionary,
        SimpleFilePath = 4,
        SimpleDataString = 5,
        DocumentFile = SimpleDataString,
        OleDbDataField = 6,
        OleDbFilePath = 7,
        OleDbSingleline = 8
    }
}
