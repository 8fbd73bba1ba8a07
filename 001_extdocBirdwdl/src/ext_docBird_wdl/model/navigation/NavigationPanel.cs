namespace ext_docBird_wdl.model.navigation
{
    /// <summary>
    /// A link of the title bar: the panel it shows, its text, whether it is active, and the
    /// arguments the panel is shown with.
    /// </summary>
    public class NavigationPanel
    {
        #region Constructors
        /// <summary>Creates a link to a panel.</summary>
        public NavigationPanel(string aPanelName, string aText, bool aIsSelected, params object[] someArguments)
        {
            PanelName = aPanelName;
            Text = aText;
            IsSelected = aIsSelected;
            Arguments = someArguments ?? new object[0];
        }
        #endregion

        #region Properties
        /// <summary>Gets the name of the panel the link shows.</summary>
        public string PanelName { get; private set; }

        /// <summary>Gets the text of the link.</summary>
        public string Text { get; private set; }

        /// <summary>Gets whether the link is active.</summary>
        public bool IsSelected { get; private set; }

        /// <summary>Gets the arguments the panel is shown with.</summary>
        public object[] Arguments { get; private set; }
        #endregion
    }
}
