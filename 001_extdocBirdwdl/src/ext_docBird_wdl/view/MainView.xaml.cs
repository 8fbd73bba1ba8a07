using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using alrorio.business.dictionaries;
using draretra.system.script;
using draretra.system.tracking;
using ext_docBird_wdl.model;
using ext_docBird_wdl.model.navigation;
using ext_docBird_wdl.view.controls;
using ext_docBird_wdl.view.menus;
using swh_security_blb.classes;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// The host of the program: the selected project, the menu, the title links and the panels,
    /// shown one at a time by name, with a back and forward history.
    /// </summary>
    public partial class MainView : UserControl
    {
        #region Types
        /// <summary>
        /// The images of the view: the background logo and the back and forward buttons.
        /// </summary>
        public class MainView_ImageSourceSet
        {
            /// <summary>Background logo.</summary>
            public ImageSource Source_BackgroundLogo { get; set; }
            /// <summary>Back button.</summary>
            public ImageSource Source_Back { get; set; }
            /// <summary>Back button, disabled.</summary>
            public ImageSource Source_BackDisabled { get; set; }
            /// <summary>Forward button.</summary>
            public ImageSource Source_Forward { get; set; }
            /// <summary>Forward button, disabled.</summary>
            public ImageSource Source_ForwardDisabled { get; set; }
        }

        /// <summary>
        /// Handles a request to view the results of a run: the log file and the loaded log (null when there is none).
        /// </summary>
        public delegate void ViewResultsEventHandler(string aResultFilePath, TaskLog aResultTracking);
        #endregion

        #region Fields
        private Window_Main myWindow_Main;
        private ProductInformation myProductInformation;
        private MainView_ImageSourceSet myImageSourceSet;
        private string myProjectFilePath;
        private Dictionary<string, UserControl> myPanels = new Dictionary<string, UserControl>();
        // The names the views ask for that differ from the name the panel carries.
        private Dictionary<string, string> myPanelAliases;
        private List<NavigationPanel> myHistory = new List<NavigationPanel>();
        private int myHistoryIndex = -1;
        private string myCurrentPanelName;
        private NavigationPanel[] myTitleLinks = new NavigationPanel[0];
        private Menu_Project_CustomPart myMenu_Project_CustomPart;
        private Panel_ProjectProperties_CustomPart myPanel_ProjectProperties_CustomPart;
        #endregion

        #region Events
        /// <summary>Raised when the results of the last run are asked for.</summary>
        public event ViewResultsEventHandler OnViewResults;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the view of a window; the licence is checked for the product. The project is
        /// opened by Initialize and saved when the window closes.
        /// </summary>
        public MainView(Window_Main aWindow_Main, string aLicenseKey, string aLicenseSignature, ProductInformation aProductInformation)
        {
            InitializeComponent();

            myWindow_Main = aWindow_Main;
            myProductInformation = aProductInformation;
            LicenseManager = new LicenseManager(aLicenseKey, aLicenseSignature, aProductInformation);

            myPanelAliases = new Dictionary<string, string>()
            {
                { "Panel_ExtractFiles", d.ij(8253) }, //DevSkim: ignore DS137138
                { "CustomPanel_ExtractFiles", d.ij(8253) }, //DevSkim: ignore DS137138
                { "OptionProfile", d.ij(8253) }, //DevSkim: ignore DS137138
                { "ExtractionProcess", "CustomPanel_Mappings" },
                { "View_ProjectView", "CustomPanel_Configure" },
                { "headline_projectHub07", "CustomPanel_Configure" },
                { "panelName_mapping00", "CustomPanel_Mapping_View_General" },
                { "panelName_mapping04", Window_Main.INT_DB_STR_3rd_Panel_Template },
                { "[Panel_Extract]", d.ij(8253) }, //DevSkim: ignore DS137138
                { "[Panel_Templates]", "CustomPanel_Templates" },
                { "[Panel_TemplateAdd]", "CustomPanel_Templates_Add" },
                { "ProjectTemplate_Text_Table_EditPanel", Window_Main.INT_DB_STR_3rd_Panel_Template },
                { "[Panel_Mappings]", "CustomPanel_Mappings" },
                { "TemplatePanels_DataMapping_Table_EditPanel", "CustomPanel_Mappings" },
                { d.ij(8210), Window_Main.INT_DB_ProjectProperties_2nd_EP_24_ViewExtractionResults }, //DevSkim: ignore DS137138
                { Window_Main.INT_DB_ProjectProperties_2nd_EP_25_ViewErrors, Window_Main.INT_DB_ProjectProperties_2nd_EP_24_ViewExtractionResults }
            };

            myMenu_Project_CustomPart = new Menu_Project_CustomPart(this);
            myPanel_ProjectProperties_CustomPart = new Panel_ProjectProperties_CustomPart(this);
            ContentControl_ProjectMenu.Content = myMenu_Project_CustomPart;
            ContentControl_ProjectProperties.Content = myPanel_ProjectProperties_CustomPart;

            myWindow_Main.Closing += Window_Main_Closing;
        }
        #endregion

        #region Properties
        /// <summary>Gets or sets the kind of program the projects are made for.</summary>
        public DocBirdProject.DocBirdProjectKind ApplicationKind { get; set; }

        /// <summary>Gets or sets the images of the grids of the panels.</summary>
        public ObjectListGridBox.ObjectListGridBox_ImageSourceSet ObjectListGridBox_ImageSourceSet { get; set; }

        /// <summary>Gets or sets the images of the view.</summary>
        public MainView_ImageSourceSet ImageSourceSet
        {
            get { return myImageSourceSet; }
            set
            {
                myImageSourceSet = value;
                Image_BackgroundLogo.Source = value == null ? null : value.Source_BackgroundLogo;
                RefreshHistoryButtons();
            }
        }

        /// <summary>Gets the selected project.</summary>
        public DocBirdProject SelectedProject { get; private set; }

        /// <summary>Gets the folder of the project, its files and its run logs.</summary>
        public string DirectoryPath { get; private set; }

        /// <summary>Gets the licence of the product.</summary>
        public LicenseManager LicenseManager { get; private set; }

        /// <summary>Gets the interpreter of the mapping scripts.</summary>
        public ScriptInterpreter ScriptInterpreter { get; private set; }

        /// <summary>Gets or sets the thread of the current or last run.</summary>
        public Thread ExecutionThread { get; set; }
        #endregion

        #region Initialize
        /// <summary>
        /// Opens the project of the program's folder (under the user's documents), or creates it
        /// with one option profile, and loads the script interpreter.
        /// </summary>
        public void Initialize()
        {
            TaskLog lTaskLog = new TaskLog();

            DirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), myProductInformation.Name, ApplicationKind.ToString());
            myProjectFilePath = Path.Combine(DirectoryPath, ApplicationKind + ".xml");
            SelectedProject = DocBirdProject.LoadOrCreate(myProjectFilePath, lTaskLog);

            ScriptInterpreter = new ScriptInterpreter(new RuntimeDynamicBusinessDictionary(RuntimeCentralBusinessDictionary.Load(lTaskLog)), null);

            AddPanel(new CustomPanel_Templates(myWindow_Main));
            AddPanel(new CustomPanel_Templates_Add(myWindow_Main));
            AddPanel(new CustomPanel_Templates_Text_Table(myWindow_Main));

            if (lTaskLog.HasTaskErrorsOrExceptions())
                ShowMessageBox(lTaskLog);
        }
        #endregion

        #region Panels
        /// <summary>Adds a panel, hidden; it is shown by its Name.</summary>
        public void AddPanel(UserControl aPanel)
        {
            aPanel.Visibility = Visibility.Collapsed;
            myPanels[aPanel.Name] = aPanel;
            Grid_Panels.Children.Add(aPanel);
        }

        /// <summary>Gets the panel of a name (or of a name the views use for it), or null.</summary>
        public object GetPanel(string aPanelName)
        {
            UserControl lPanel;
            if (aPanelName == null)
                return null;
            return myPanels.TryGetValue(GetPanelName(aPanelName), out lPanel) ? lPanel : null;
        }

        // The name a panel carries for a name the views use.
        private string GetPanelName(string aPanelName)
        {
            string lName;
            return aPanelName != null && myPanelAliases.TryGetValue(aPanelName, out lName) ? lName : aPanelName;
        }

        /// <summary>Hides every panel; with aIsHistoryCleared the back and forward history is forgotten too.</summary>
        public void HideAllRightPanels(bool aIsHistoryCleared)
        {
            foreach (UserControl tPanel in myPanels.Values)
                tPanel.Visibility = Visibility.Collapsed;

            if (aIsHistoryCleared)
            {
                myHistory.Clear();
                myHistoryIndex = -1;
                RefreshHistoryButtons();
            }
        }

        /// <summary>
        /// Shows the panel of a name: its Initialize is called when the arguments fit one, then
        /// (with aIsRefreshed) its Refresh. With aIsAddedToHistory the panel is added after the
        /// current one in the history, otherwise it starts a new history. The results of the last
        /// run are not a panel: asking for them raises OnViewResults. An unknown name shows nothing.
        /// </summary>
        public void ShowPanel(string aPanelName, bool aIsRefreshed, bool aIsAddedToHistory = false, params object[] someArguments)
        {
            if (GetPanelName(aPanelName) == Window_Main.INT_DB_ProjectProperties_2nd_EP_24_ViewExtractionResults)
            {
                ViewResults();
                return;
            }
            if (GetPanel(aPanelName) == null)
                return;

            if (!aIsAddedToHistory)
                myHistoryIndex = -1;
            myHistory.RemoveRange(myHistoryIndex + 1, myHistory.Count - myHistoryIndex - 1);
            myHistory.Add(new NavigationPanel(aPanelName, "", true, someArguments));
            myHistoryIndex = myHistory.Count - 1;

            Display(myHistory[myHistoryIndex], aIsRefreshed);
        }

        /// <summary>Shows a panel as ShowPanel does, and drops the current panel from the history.</summary>
        public void ShowPanelAndForgetMe(string aPanelName, bool aIsRefreshed, bool aIsAddedToHistory, params object[] someArguments)
        {
            if (GetPanel(aPanelName) != null && myHistoryIndex >= 0)
            {
                myHistory.RemoveAt(myHistoryIndex);
                myHistoryIndex--;
            }
            ShowPanel(aPanelName, aIsRefreshed, aIsAddedToHistory, someArguments);
        }

        // Shows the panel of a history entry, then refreshes the menu and the history buttons.
        private void Display(NavigationPanel aEntry, bool aIsRefreshed)
        {
            UserControl lPanel = (UserControl)GetPanel(aEntry.PanelName);

            HideAllRightPanels(false);
            lPanel.Visibility = Visibility.Visible;
            myCurrentPanelName = aEntry.PanelName;

            MethodInfo lInitialize = lPanel.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == "Initialize" && IsFitting(m.GetParameters(), aEntry.Arguments));
            if (lInitialize != null)
                lInitialize.Invoke(lPanel, aEntry.Arguments);

            MethodInfo lRefresh = lPanel.GetType().GetMethod("Refresh", Type.EmptyTypes);
            if (aIsRefreshed && lRefresh != null)
                lRefresh.Invoke(lPanel, null);

            TextBlock_ProjectName.Text = SelectedProject == null ? "" : SelectedProject.Name;
            myMenu_Project_CustomPart.Refresh();
            myPanel_ProjectProperties_CustomPart.Refresh();
            RefreshHistoryButtons();
        }

        // True if the arguments can be passed to the parameters.
        private static bool IsFitting(ParameterInfo[] someParameters, object[] someArguments)
        {
            if (someParameters.Length != someArguments.Length)
                return false;
            for (int i = 0; i < someParameters.Length; i++)
            {
                if (someArguments[i] == null ? someParameters[i].ParameterType.IsValueType : !someParameters[i].ParameterType.IsInstanceOfType(someArguments[i]))
                    return false;
            }
            return true;
        }

        // Raises OnViewResults with the log of the last run.
        private void ViewResults()
        {
            string lLogFilePath = myWindow_Main.ProjectExecutor == null ? "" : myWindow_Main.ProjectExecutor.GetTaskLogFilePath();
            TaskLog lTaskLog = File.Exists(lLogFilePath) ? TaskLog.Load(lLogFilePath, false, new TaskLog()) : null;

            if (OnViewResults != null)
                OnViewResults(lLogFilePath, lTaskLog);
        }
        #endregion

        #region Navigation
        /// <summary>Shows the title links; a null one is skipped and a link not selected is plain text.</summary>
        public void ShowTitleLinks(params NavigationPanel[] someNavigationPanels)
        {
            myTitleLinks = someNavigationPanels ?? new NavigationPanel[0];
            TextBlock_TitleLinks.Inlines.Clear();

            foreach (NavigationPanel tLink in myTitleLinks.Where(l => l != null))
            {
                if (tLink.IsSelected)
                {
                    Hyperlink lHyperlink = new Hyperlink(new Run(tLink.Text));
                    lHyperlink.Click += (aSender, aArguments) => ShowPanel(tLink.PanelName, true, true, tLink.Arguments);
                    TextBlock_TitleLinks.Inlines.Add(lHyperlink);
                }
                else
                    TextBlock_TitleLinks.Inlines.Add(new Run(tLink.Text));
                TextBlock_TitleLinks.Inlines.Add(new Run(" "));
            }
        }

        /// <summary>Gets the panel name of the second title link, or "" when there is none.</summary>
        public string GetTitle2NavigationPanelName()
        {
            return myTitleLinks.Length > 1 && myTitleLinks[1] != null ? myTitleLinks[1].PanelName : "";
        }

        /// <summary>Gets the name the shown panel was asked for with, or null before any.</summary>
        public string GetCurrentNavigationPanelName()
        {
            return myCurrentPanelName;
        }

        private void RefreshHistoryButtons()
        {
            Button_Back.IsEnabled = myHistoryIndex > 0;
            Button_Forward.IsEnabled = myHistoryIndex < myHistory.Count - 1;
            if (myImageSourceSet == null)
                return;
            Image_Back.Source = Button_Back.IsEnabled ? myImageSourceSet.Source_Back : myImageSourceSet.Source_BackDisabled;
            Image_Forward.Source = Button_Forward.IsEnabled ? myImageSourceSet.Source_Forward : myImageSourceSet.Source_ForwardDisabled;
        }
        #endregion

        #region Messages, help and links
        /// <summary>Shows the titles of the errors and exceptions of a log.</summary>
        public void ShowMessageBox(TaskLog aTaskLog)
        {
            string lText = string.Join(Environment.NewLine, aTaskLog.TaskErrors.Concat(aTaskLog.TaskExceptions).Select(r => r.Title.GetLabel()));
            MessageBox.Show(lText, myProductInformation.Name, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>Opens the help file beside the program (.chm, else .pdf), else the maker's web site.</summary>
        public void ShowHelp()
        {
            string lHelpFilePath = new string[] { ".chm", ".pdf" }
                .Select(e => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, myProductInformation.HelpFileName + e))
                .FirstOrDefault(File.Exists);
            OpenWithShell(lHelpFilePath ?? myProductInformation.CompanyUrl);
        }

        /// <summary>Opens the page where the Evolution Pack (the licence) is bought.</summary>
        public void RedirectEvolutionPackPage()
        {
            OpenWithShell(myProductInformation.ProductPurchaseUrl);
        }

        /// <summary>Cuts a text to at most aLength characters, ending a cut text with "...".</summary>
        public static string GetShortString(string aText, int aLength)
        {
            if (aText == null)
                return "";
            return aText.Length <= aLength ? aText : aText.Substring(0, Math.Max(0, aLength - 3)) + "...";
        }

        private static void OpenWithShell(string aTarget)
        {
            Process.Start(new ProcessStartInfo(aTarget) { UseShellExecute = true });
        }
        #endregion

        #region Events handlers
        private void Button_Back_Click(object sender, RoutedEventArgs e)
        {
            myHistoryIndex--;
            Display(myHistory[myHistoryIndex], true);
        }

        private void Button_Forward_Click(object sender, RoutedEventArgs e)
        {
            myHistoryIndex++;
            Display(myHistory[myHistoryIndex], true);
        }

        private void Hyperlink_Configure_Click(object sender, RoutedEventArgs e)
        {
            ShowPanel("CustomPanel_Configure", true);
        }

        // The project is saved when the window closes: the profile editor changes locations,
        // formats and templates without declaring an update.
        private void Window_Main_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (SelectedProject == null)
                return;
            TaskLog lTaskLog = SelectedProject.Save(myProjectFilePath);
            if (lTaskLog.HasTaskErrorsOrExceptions())
                ShowMessageBox(lTaskLog);
        }
        #endregion
    }
}
