using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ecm_standard_blb.classes.templates;
using ext_docBird_wdl.model;
using draretra.system.basic;
using draretra.system.exceptions;
using sol_winControls_wdl.classes.DataDisplay;
using swh_security_blb.classes;
using static ext_docBird_wdl.view.controls.ObjectListGridBox;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// Interaction logic for Window_Main.xaml
    /// </summary>
    public partial class Window_Main : Window
    {
        MainView myMainView;
        public DocBirdProjectExtractionExecutor myProjectExecutor;

        public Window_Main()
        {
            InitializeComponent();

            //
            // Product Information
            //

            ProductInformation tProductInformation = new ProductInformation();

            // Filled in completely before MainView is constructed, because the object is passed to
            // its constructor.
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

            // Layout, kind and image sets are all assigned before myMainView.Initialize is called.
            myMainView.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            myMainView.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            myMainView.ApplicationKind = DocBirdProject.DocBirdProjectKind.Extractor;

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
           
            myMainView.ObjectListGridBox_ImageSourceSet = tObjectListGridBox_ImageSourceSet;

            MainView.MainView_ImageSourceSet tImageSourceSet = new MainView.MainView_ImageSourceSet();
            tImageSourceSet.Source_BackgroundLogo = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/Panel_Analysis_Background.png"));

            tImageSourceSet.Source_Back = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-backward1.png"));
            tImageSourceSet.Source_BackDisabled = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-backwardDisabled1.png"));

            tImageSourceSet.Source_Forward = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-forward1.png"));
            tImageSourceSet.Source_ForwardDisabled = new BitmapImage(new Uri("pack://application:,,,/view/resources/images/icon-forwardDisabled1.png"));

            myMainView.ImageSourceSet = tImageSourceSet;

            myMainView.Initialize();
            // Results raised by MainView open the log viewer for the reported file path.
            myMainView.OnViewResults += myMainView_OnViewResults;

            //
            // Project Executor
            //

            myProjectExecutor = new DocBirdProjectExtractionExecutor(this);

            //
            // Plugins
            //

            myMainView.AddPanel(new CustomPanel_ExtractFiles(this));
            // Panels are created after myMainView and myProjectExecutor are assigned, so a panel
            // constructor reading MainView or ProjectExecutor from this window gets a non-null
            // value.
            myMainView.AddPanel(new CustomPanel_Configure(this));
            myMainView.AddPanel(new CustomPanel_Mappings(this));
            myMainView.AddPanel(new CustomPanel_Mappings_Add(this));
            myMainView.AddPanel(new CustomPanel_Mapping_View(this));
            myMainView.AddPanel(new CustomPanel_Mapping_View_General(this));
            myMainView.AddPanel(new CustomPanel_Template_Field_View(this));

            // Runs only after every panel has been added, and before Panel_ExtractFiles is shown
            // as the starting panel.
            myMainView.HideAllRightPanels(true);

            //
            // GUI
            //

            myMainView.ShowPanel("Panel_ExtractFiles", true, false );

            // The view joins the visual tree last, once its panels and start panel are set.
            Grid_Root.Children.Add(myMainView);
        }

        public MainView MainView
        {
            get { return myMainView; }
            set { myMainView = value; }
        }

        public DocBirdProjectExtractionExecutor ProjectExecutor
        {
            get { return myProjectExecutor; }
            set { myProjectExecutor = value; }
        }

        /// <summary>
        /// Returns null when either the view or its selected project is missing, so callers must
        /// check the result.
        /// </summary>
        public DocBirdProject GetSelectedProject()
        {
            if (myMainView != null)
                if (myMainView.SelectedProject != null)
                    return myMainView.SelectedProject;

            return null;
        }

        /// <summary>
        /// Holds whatever variant a caller stores. Nothing in this window sets it, so it stays null
        /// until assigned.
        /// </summary>
        private TemplateDefinition_Text_Table.TemplateDefinition_Text_Table_Variant mySelectedVariant = null;
        public TemplateDefinition_Text_Table.TemplateDefinition_Text_Table_Variant SelectedVariant
        {
            get { return mySelectedVariant; }
            set { mySelectedVariant = value; }
        }

        public void ShowTaskLog(string aLogFilePath)
        {
            // ShowDialog blocks this window until the result viewer is closed.
            Window_Result_View_Extractor result = new Window_Result_View_Extractor( this, aLogFilePath);
            result.ShowDialog();
        }

        //
        // Handling Keyboard events
        //
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown is a bubbling routed event, so F1 pressed in any child control reaches here
            // unless a child marks it handled.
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
            ShowTaskLog(aResultFilePath);
        }
    }
}
