namespace alrorio.Localize
{
    /// <summary>
    /// Messages of the alrorio library.
    /// </summary>
    public static class AlroRio
    {
        /// <summary>
        /// Message logged when an XML document cannot be read or validated.
        /// </summary>
        public static string UnableToLoadXMLDocument
        {
            get { return "Unable to load the XML document."; }
        }
    }
}
