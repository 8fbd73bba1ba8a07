/*
 * Hosts the application's MainView and configures it in a fixed order. It gives MainView product
 * information and two key strings, then sets image sets for its list-grid buttons and back/forward
 * navigation and sets its kind to Extractor. Only after that does it call Initialize. The
 * constructor then hooks result viewing, creates the extraction executor and registers the custom
 * panels, each built with this window. It hides the right panels, opens the extraction panel and
 * finally places MainView in Grid_Root. Panels and other windows reach shared state through this
 * window: MainView, the executor, the selected project and the selected template variant.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ecm_standard_blb.classes.templates;
using ext_docBird_wdl.model;
using swh_security_blb.classes;
using static ext_docBird_wdl.view.controls.ObjectListGridBox;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// Interaction logic for Window_Main.xaml
    /// </summary>
    public partial class Window_Main : Window
    {
        /// <summary>
        /// Set once in the constructor; the MainView property exposes the same reference.
        /// </summary>
        MainView myMainView;
        /// <summary>
        /// Public field that the ProjectExecutor property also wraps; both read and write the same
        /// reference.
        /// </summary>
        public DocBirdProjectExtractionExecutor myProjectExecutor;

        #region Constants
        // Panel names: each equals the name the panel is shown under (MainView points the names
        // the views use at the name a panel carries).
        /// <summary>The extraction panel.</summary>
        public const string INT_DB_ProjectProperties_2nd_EP_22_RunAutoExtract = "Panel_ExtractFiles";
        /// <summary>The results of the last run: not a panel, MainView raises OnViewResults for it.</summary>
        public const string INT_DB_ProjectProperties_2nd_EP_24_ViewExtractionResults = "ViewExtractionResults";
        /// <summary>The configure hub of the extraction.</summary>
        public const string INT_DB_ProjectProperties_2nd_EP_21_ViewExtractionSettings = "CustomPanel_Configure";
        /// <summary>The errors of the runs: MainView shows them with the results of the last run.</summary>
        public const string INT_DB_ProjectProperties_2nd_EP_25_ViewErrors = "ViewExtractionErrors";
        /// <summary>The archive control (no panel).</summary>
        public const string INT_DB_ProjectProperties_2nd_EP_ArchiveControl = "ArchiveControl";
        /// <summary>The project's hub.</summary>
        public const string INT_DB_STR_1st_Panel_Projects = "CustomPanel_Configure";
        /// <summary>The project's templates.</summary>
        public const string INT_DB_STR_2nd_Panel_TemplateProperties = "[Panel_Templates]";
        /// <summary>The fields of a template.</summary>
        public const string INT_DB_STR_3rd_Panel_Template = "CustomPanel_Templates_Text_Table";
        /// <summary>The details of a template field.</summary>
        public const string INT_DB_STR_3rd_Panel_FieldDetail = "CustomPanel_Template_Field_View";

        // Title link texts.
        /// <summary>After the project name.</summary>
        public const string INT_DB_STR_HeaderPart2 = " >";
        /// <summary>The templates link.</summary>
        public const string INT_DB_STR_2nd_Panel_TemplateProperties_Name = "Templates >";
        /// <summary>After the template name.</summary>
        public const string INT_DB_STR_HeaderPart3Model = " >";

        // Properties of a template field edited by the field panel (names and labels).
        /// <summary>The field's position, 1 to 255.</summary>
        public const string INT_DB_attribute_templ_1_Title = "Index";
        /// <summary>The field's name.</summary>
        public const string INT_DB_attribute_templ_Description = "Name";
        /// <summary>Whether the field's data entry is helped.</summary>
        public const string INT_DB_attribute_grid_12_Field_DataEntryHelper = "DataEntryHelper";

        // Images of the field panel's form: path + folder + file make an absolute pack URI.
        /// <summary>The pack URI of the application.</summary>
        public const string INT_DB_STR_ImgPathIn = "pack://application:,,,";
        /// <summary>The images folder of this assembly.</summary>
        public const string INT_DB_STR_ImagesFolder = "/ext_docBird_wdl;component/view/resources/images/";
        /// <summary>Edit image.</summary>
        public const string INT_DB_STR_ImgExt_Edit = "image_editbox_edit_24x24.png";
        /// <summary>Save image.</summary>
        public const string INT_DB_STR_ImgExt_Save = "image_editbox_save_24x24.png";
        /// <summary>Cancel image.</summary>
        public const string INT_DB_STR_ImgExt_SaveCancel = "image_editbox_savecancel_24x24.png";
        #endregion

        public Window_Main()
        {
            // Must run first: Grid_Root, used when MainView is added at the end, is created from
            // the XAML here.
            InitializeComponent();

            //
            // Product Information
            //

            ProductInformation tProductInformation = new ProductInformation();

            // These values go into the MainView constructor, so they must be filled before
            // MainView is created.
            tProductInformation.Name                    = "docBird";
            tProductInformation.Version                 = "1.3.1";
            tProductInformation.Company                 = "Vallenor GmbH";
            tProductInformation.CompanyUrl              = "https://www.docbird.example";
            tProductInformation.CopyrightYear           = "2021";
            tProductInformation.CopyrightStatement      = "Vallenor GmbH";
            tProductInformation.ProductPurchaseUrl      = "mailto:support@docbird.example";
            tProductInformation.HelpFileName            = "Help_Extractor";

            //
            // MainView
            //

            myMainView = new MainView(this, "LICENSE-KEY-PLACEHOLDER", "LICENSE-SIGNATURE-PLACEHOLDER", tProductInformation);

            // Stretching lets MainView fill Grid_Root once it is added.
            myMainView.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            myMainView.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            // Set before Initialize, together with the image sets below, so MainView is configured
            // before it initializes.
            myMainView.ApplicationKind = DocBirdProject.DocBirdProjectKind.Extractor;

            // Each list action gets an enabled and a disabled image; Refresh has only one image.
            ObjectListGridBox_ImageSourceSet   tObjectListGridBox_ImageSourceSet = new ObjectListGridBox_ImageSourceSet();
            
            tObjectListGridBox_ImageSourceSet.Source_Edit         = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-edit.png"));
            tObjectListGridBox_ImageSourceSet.Source_EditDisabled = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-edit-disabled.png"));

            tObjectListGridBox_ImageSourceSet.Source_Delete         = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-delete.png"));
            tObjectListGridBox_ImageSourceSet.Source_DeleteDisabled = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-delete-disabled.png"));

            tObjectListGridBox_ImageSourceSet.Source_Duplicate         = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-copy.png"));
            tObjectListGridBox_ImageSourceSet.Source_DuplicateDisabled = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-copy-disabled.png"));

            tObjectListGridBox_ImageSourceSet.Source_MoveDown         = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-listMoveDown.png"));
            tObjectListGridBox_ImageSourceSet.Source_MoveDownDisabled = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-listMoveDown-disabled.png"));

            tObjectListGridBox_ImageSourceSet.Source_MoveUp         = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-listMoveUp.png"));
            tObjectListGridBox_ImageSourceSet.Source_MoveUpDisabled = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-listMoveUp-disabled.png"));

            tObjectListGridBox_ImageSourceSet.Source_Refresh          = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-refresh.png"));
           
            // Assigned before Initialize, like the navigation images below.
            myMainView.ObjectListGridBox_ImageSourceSet = tObjectListGridBox_ImageSourceSet;

            // The background logo plus back and forward arrows, each with a disabled variant.
            MainView.MainView_ImageSourceSet tImageSourceSet = new MainView.MainView_ImageSourceSet();
            tImageSourceSet.Source_BackgroundLogo = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/Panel_Analysis_Background.png"));

            tImageSourceSet.Source_Back = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-backward1.png"));
            tImageSourceSet.Source_BackDisabled = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-backwardDisabled1.png"));

            tImageSourceSet.Source_Forward = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-forward1.png"));
            tImageSourceSet.Source_ForwardDisabled = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-forwardDisabled1.png"));

            myMainView.ImageSourceSet = tImageSourceSet;

            // Initialize runs only after kind and images are set; the result handler is attached
            // right after.
            myMainView.Initialize();
            // MainView raises this event with a result file path; the handler opens that file in
            // the result viewer.
            myMainView.OnViewResults += myMainView_OnViewResults;

            //
            // Project Executor
            //

            myProjectExecutor = new DocBirdProjectExtractionExecutor(this);

            //
            // Plugins
            //

            myMainView.AddPanel(new CustomPanel_ExtractFiles(this));
            // Each panel is given this window, through which it can reach MainView, the executor
            // and the selection.
            myMainView.AddPanel(new CustomPanel_Configure(this));
            myMainView.AddPanel(new CustomPanel_Mappings(this));
            myMainView.AddPanel(new CustomPanel_Mappings_Add(this));
            myMainView.AddPanel(new CustomPanel_Mapping_View(this));
            myMainView.AddPanel(new CustomPanel_Mapping_View_General(this));
            myMainView.AddPanel(new CustomPanel_Template_Field_View(this));

            // All registered right panels are hidden here. The next call then opens
            // "Panel_ExtractFiles", the same name held in
            // INT_DB_ProjectProperties_2nd_EP_22_RunAutoExtract.
            myMainView.HideAllRightPanels(true);

            //
            // GUI
            //

            myMainView.ShowPanel("Panel_ExtractFiles", true, false );

            // MainView becomes visible only now, after it is fully configured and its panels are
            // registered.
            Grid_Root.Children.Add(myMainView);
        }

        /// <summary>
        /// The setter replaces only the field; the instance already added to Grid_Root stays there.
        /// </summary>
        public MainView MainView
        {
            get { return myMainView; }
            set { myMainView = value; }
        }

        /// <summary>
        /// Same object as the public myProjectExecutor field.
        /// </summary>
        public DocBirdProjectExtractionExecutor ProjectExecutor
        {
            get { return myProjectExecutor; }
            set { myProjectExecutor = value; }
        }

        /// <summary>
        /// Returns null both when MainView is missing and when no project is selected, so callers
        /// must check for null.
        /// </summary>
        public DocBirdProject GetSelectedProject()
        {
            if (myMainView != null)
                if (myMainView.SelectedProject != null)
                    return myMainView.SelectedProject;

            return null;
        }

        /// <summary>
        /// Shared selection kept on the main window; null until something assigns it.
        /// </summary>
        private TemplateDefinition_Text_Table.TemplateDefinition_Text_Table_Variant mySelectedVariant = null;
        public TemplateDefinition_Text_Table.TemplateDefinition_Text_Table_Variant SelectedVariant
        {
            get { return mySelectedVariant; }
            set { mySelectedVariant = value; }
        }

        /// <summary>
        /// ShowDialog opens the viewer as a modal window and blocks until it closes.
        /// </summary>
        public void ShowTaskLog(string aLogFilePath)
        {
            new Window_Result_View_Extractor( this, aLogFilePath).ShowDialog();
        }

        //
        // Handling Keyboard events
        //
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens MainView's help; other keys pass through unhandled.
            if (e.Key == Key.F1)
            {
                myMainView.ShowHelp();
                return;
            }
        }

        //
        // Handling 'ViewResults' event of executors
        //
        private void myMainView_OnViewResults(String aResultFilePath, draretra.system.tracking.TaskLog aResultTracking)
        {
            // Only the result file path is handed on to the viewer.
            ShowTaskLog(aResultFilePath);
        }
    }
}
