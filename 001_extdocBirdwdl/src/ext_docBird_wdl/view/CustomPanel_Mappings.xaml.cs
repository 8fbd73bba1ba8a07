using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using draretra.data.templates;
using draretra.system.tracking;
using sol_bizLibFormsGrids_blb.classes.grids;
using ecm_standard_blb.classes.templates;
using ext_docBird_wdl.model;
using ext_docBird_wdl.view.controls;
using ext_docBird_wdl.model.navigation;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// Logique d'interaction pour CustomPanel_Mappings.xaml
    /// </summary>
    public partial class CustomPanel_Mappings : UserControl
    {
        private Window_Main mWindow_Main;

        /// <summary>
        /// mWindow_Main must be set before Initialize runs at the end, because Initialize reads
        /// MainView from it.
        /// </summary>
        public CustomPanel_Mappings(Window_Main aWindow_Main)
        {
            this.Name = "CustomPanel_Mappings";
            this.mWindow_Main = aWindow_Main;
            InitializeComponent();
            // All four grid actions are enabled, and each one is routed to a handler below.
            viewEditBox_Mappings.AvailableActions = new List<ObjectListGridBox.ObjectListGridBox_Action> { ObjectListGridBox.ObjectListGridBox_Action.Creation, ObjectListGridBox.ObjectListGridBox_Action.Duplication, ObjectListGridBox.ObjectListGridBox_Action.Update, ObjectListGridBox.ObjectListGridBox_Action.Delete };
            viewEditBox_Mappings.UpdateObjectList += new ObjectListGridBox.UpdateEventHandler(ViewEditBox_Mappings_UpdateObjectList);
            viewEditBox_Mappings.OnAdding += new ObjectListGridBox.EventHandler(ViewEditBox_Mappings_OnAdding);
            viewEditBox_Mappings.OnEditing += new ObjectListGridBox.EventHandler(ViewEditBox_Mappings_OnEditing);
            viewEditBox_Mappings.OnDuplicating += new ObjectListGridBox.EventHandler(ViewEditBox_Mappings_OnDuplicating);
            viewEditBox_Mappings.OnDeleting += new ObjectListGridBox.EventHandler(ViewEditBox_Mappings_OnDeleting);
            this.Initialize();
        }

        public void Initialize()
        {
            viewEditBox_Mappings.ImageSourceSet = this.mWindow_Main.MainView.ObjectListGridBox_ImageSourceSet;
            viewEditBox_Mappings.DataColumns = new List<CustomDataColumn>() {
				new CustomDataColumn() { Text = "Name", BoundDataField = "Name", Width = "200", IsSorted = true },
				new CustomDataColumn() { Text = "ColumnFilter_Expression", BoundDataField = "ColumnFilter_Expression", Width = "140" }
            };
            viewEditBox_Mappings.Initialize();
        }

        /// <summary>
        /// Unlike the breadcrumb text, filling the grid requires a selected project.
        /// </summary>
        public void Refresh()
        {
            MainView myMainView = this.mWindow_Main.MainView;

            NavigationPanel myNavigationProject = new NavigationPanel("View_ProjectView", (this.mWindow_Main.GetSelectedProject() == null ? "" : MainView.GetShortString(this.mWindow_Main.GetSelectedProject().Name, 20)) + " >", true, new object[] { this.mWindow_Main.GetSelectedProject() });
            NavigationPanel myNavigationDocBirdProjectMapping = new NavigationPanel("View_ProjectView", "Mappings", true, new object[] { this.mWindow_Main.GetSelectedProject() });

            myMainView.ShowTitleLinks(myNavigationProject, myNavigationDocBirdProjectMapping, null, null, null);
            // The grid gets its own copy of the list. Grid changes reach the project only when
            // ViewEditBox_Mappings_UpdateObjectList writes them back.
            viewEditBox_Mappings.CurrentObjectList = new List<object>(this.mWindow_Main.GetSelectedProject().Mappings);
            viewEditBox_Mappings.Refresh(true);
        }

        /// <summary>
        /// Replaces the project's Mappings with the grid's list. The cast throws
        /// InvalidCastException if any item is not a TemplateDefinition_DataMapping_Table.
        /// </summary>
        public void ViewEditBox_Mappings_UpdateObjectList(List<object> aObjectList)
        {
            DocBirdProject myDocBirdProject = this.mWindow_Main.GetSelectedProject();
            myDocBirdProject.Mappings = aObjectList.ConvertAll(a => (TemplateDefinition_DataMapping_Table)a);
            // Runs after Mappings is replaced, so it works on the new list.
            this.mWindow_Main.GetSelectedProject().UpdateTaskIndexes();
            aObjectList = new List<object>(this.mWindow_Main.GetSelectedProject().Mappings);
        }

        /// <summary>
        /// True, with a message, when the license is inactive and the project already holds 4 or
        /// more mappings. Because of the single &amp;, Mappings is read even when the license is
        /// active.
        /// </summary>
        private bool IsMappingLimitReached()
        {
            // Contrôle de licence qui n'autorise pas plus de 4 valeurs
            if (!this.mWindow_Main.MainView.LicenseManager.IsActive & this.mWindow_Main.GetSelectedProject().Mappings.Count >= 4)
            {
                MessageBox.Show("vous êtes limité à 4 mappings en version gratuite. Veuillez acquérir la licence pour dépasser cette limite", "4 mappings limit", MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The add panel opens unless the mapping limit of the free version is reached.
        /// </summary>
        private void ViewEditBox_Mappings_OnAdding(object aDocBirdProject, TaskLog aTaskLog)
        {
            if (IsMappingLimitReached())
                return;
            // Opens an empty add form. The new mapping is only added to the project when it is
            // confirmed there.
            this.mWindow_Main.MainView.ShowPanel("CustomPanel_Mappings_Add", true, true, new object[] { });
        }

        /// <summary>
        /// Opens the mapping's field view (its templates and field mappings); its Edit link leads
        /// on to the general properties.
        /// </summary>
        public void ViewEditBox_Mappings_OnEditing(object aDocBirdProjectMapping, TaskLog aTaskLog)
        {
            this.mWindow_Main.MainView.ShowPanel("CustomPanel_Mapping", true, true, new object[] { aDocBirdProjectMapping });
        }

        /// <summary>
        /// A copy is a new mapping: past the free-version limit, as for an add, a Critical error in
        /// aTaskLog stops it. Answering No records a Critical error in aTaskLog. Any other answer
        /// marks the selected project as updated.
        /// </summary>
        public void ViewEditBox_Mappings_OnDuplicating(object aDocBirdProjectMapping, TaskLog aTaskLog)
        {
            if (IsMappingLimitReached()) aTaskLog.AddTaskError("4 mappings limit", TaskResult.TaskResultCriticality.Critical, "", "");
            else if (MessageBox.Show("Do you want to duplicate the mapping?", "Duplication", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.No) aTaskLog.AddTaskError("this custom value already exists, choose another one.", TaskResult.TaskResultCriticality.Critical, "", "");
            else this.mWindow_Main.MainView.SelectedProject.DeclareUpdate();
        }

        /// <summary>
        /// Same confirmation rule as duplication: No records a Critical error, otherwise the
        /// project is marked updated.
        /// </summary>
        public void ViewEditBox_Mappings_OnDeleting(object aDocBirdProjectMapping, TaskLog aTaskLog)
        {
            if (MessageBox.Show("Are you sure you want to delete this mapping?", "Duplication", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.No) aTaskLog.AddTaskError("this custom value already exists, choose another one.", TaskResult.TaskResultCriticality.Critical, "", "");
            else this.mWindow_Main.MainView.SelectedProject.DeclareUpdate();
        }
    }
}
