/*
 * Code-behind for a configuration panel of the main window. The constructor stores the window,
 * loads the XAML and then calls Initialize, which is empty. Refresh puts a "Configure : " title
 * with the selected project's shortened name in the main view's navigation bar. The event handlers
 * underline hyperlinks on hover and ask the main view to show the option profile or extraction
 * process panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Documents;
using ext_docBird_wdl.model;
using ext_docBird_wdl.model.navigation;
using draretra.data.objects;
using draretra.data.repository;


namespace ext_docBird_wdl.view
{
    /// <summary>
    /// CustomPanel_Configure.
    /// </summary>
    public partial class CustomPanel_Configure : UserControl
    {
        /// <summary>
        /// MainWindowRef.
        /// </summary>
        private Window_Main MainWindowRef = null;

        /// <summary>
        /// CustomPanel_Configure.
        /// </summary>
        public CustomPanel_Configure(Window_Main aWindow_Main)
        {
            this.Name = "CustomPanel_Configure";

            // The window reference is stored before InitializeComponent and Initialize, so it is
            // set for any code that runs during setup.
            MainWindowRef = aWindow_Main;

            InitializeComponent();

            Initialize();
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Refresh.
        /// </summary>
        public void Refresh()
        {
            string lTitlePanelName = "Configure : ";
            // With no selected project the title text is a single space; otherwise it is the name
            // passed through GetShortString with a limit of 20, followed by a space.
            string lTitleText = (MainWindowRef.GetSelectedProject() == null ? "" : MainView.GetShortString(MainWindowRef.GetSelectedProject().Name, 20)) + " ";
            // The NavigationPanel also carries the selected project, which can be null here, and
            // the four remaining arguments are null.
            MainWindowRef.MainView.ShowTitleLinks(new NavigationPanel(lTitlePanelName, lTitleText, true, MainWindowRef.GetSelectedProject()), null, null, null, null);
        }

        /// <summary>
        /// OnMouseOverHyperlinkEvent.
        /// </summary>
        private void OnMouseOverHyperlinkEvent(object sender, System.EventArgs e)
        {
            Hyperlink lHyperlink = (Hyperlink) sender;
            lHyperlink.TextDecorations = System.Windows.TextDecorations.Underline;
        }

        /// <summary>
        /// OnMouseOutHyperlinkEvent.
        /// </summary>
        private void OnMouseOutHyperlinkEvent(object sender, System.EventArgs e)
        {
            Hyperlink lHyperlink = (Hyperlink) sender;
            // Setting TextDecorations to null removes the underline added by the mouse-over
            // handler.
            lHyperlink.TextDecorations = null;
        }

        /// <summary>
        /// OnShowOptionProfileEvent.
        /// </summary>
        private void OnShowOptionProfileEvent(object sender, RoutedEventArgs e)
        {
            // This handler and the one below differ only in the panel name passed to ShowPanel.
            MainWindowRef.MainView.ShowPanel("OptionProfile", true, false);
        }

        /// <summary>
        /// OnShowExtractionProcessEvent.
        /// </summary>
        private void OnShowExtractionProcessEvent(object sender, RoutedEventArgs e)
        {
            MainWindowRef.MainView.ShowPanel("ExtractionProcess", true, false);
        }
    }
}
