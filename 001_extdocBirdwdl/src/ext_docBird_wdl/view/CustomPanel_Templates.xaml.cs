/*
 * Shows the selected project's table templates in a grid and keeps the project in step with it.
 * The constructor wires the grid's events and builds its columns; Refresh fills the grid with a
 * copy of the project's list, and the grid's UpdateObjectList event writes its whole list back to
 * the project. Adding and editing hand over to other panels, adding with no arguments and editing
 * with the clicked template. Deleting first asks the user to confirm.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using draretra.data.templates;
using draretra.system.tracking;
using sol_bizLibFormsGrids_blb.classes.grids;
using ext_docBird_wdl.model;
using ext_docBird_wdl.view.controls;
using ext_docBird_wdl.model.navigation;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// The project's table templates: add, edit (the template's fields) and delete.
    /// </summary>
    public partial class CustomPanel_Templates : UserControl
    {
        private Window_Main mWindow_Main;

        public CustomPanel_Templates(Window_Main aWindow_Main)
        {
            this.Name = "CustomPanel_Templates";
            this.mWindow_Main = aWindow_Main;
            // Must run before the lines below, which use the grid that the panel's markup creates.
            InitializeComponent();
            viewEditBox_Templates.AvailableActions = new List<ObjectListGridBox.ObjectListGridBox_Action> { ObjectListGridBox.ObjectListGridBox_Action.Creation, ObjectListGridBox.ObjectListGridBox_Action.Update, ObjectListGridBox.ObjectListGridBox_Action.Delete };
            viewEditBox_Templates.UpdateObjectList += new ObjectListGridBox.UpdateEventHandler(ViewEditBox_Templates_UpdateObjectList);
            viewEditBox_Templates.OnAdding += new ObjectListGridBox.EventHandler(ViewEditBox_Templates_OnAdding);
            viewEditBox_Templates.OnEditing += new ObjectListGridBox.EventHandler(ViewEditBox_Templates_OnEditing);
            viewEditBox_Templates.OnDeleting += new ObjectListGridBox.EventHandler(ViewEditBox_Templates_OnDeleting);
            // Builds the columns now, so the grid is ready before the first Refresh fills it.
            this.Initialize();
        }

        /// <summary>
        /// Builds the grid's columns.
        /// </summary>
        public void Initialize()
        {
            // The image set and the columns must be in place before the grid's own Initialize
            // below.
            viewEditBox_Templates.ImageSourceSet = this.mWindow_Main.MainView.ObjectListGridBox_ImageSourceSet;
            // Each column reads the named property of the template objects; the grid is sorted by
            // Name.
            viewEditBox_Templates.DataColumns = new List<CustomDataColumn>() {
                new CustomDataColumn() { Text = "Name", BoundDataField = "Name", Width = "200", IsSorted = true },
                new CustomDataColumn() { Text = "LastModificationDate", BoundDataField = "LastModificationDate", Width = "140" }
            };
            viewEditBox_Templates.Initialize();
        }

        /// <summary>
        /// Shows the title links and the templates of the selected project.
        /// </summary>
        public void Refresh()
        {
            DocBirdProject myProject = this.mWindow_Main.GetSelectedProject();

            // With no project, the first link's text is just the header part; otherwise the name
            // goes through GetShortString with a limit of 20. The three null slots leave the other
            // link places empty.
            this.mWindow_Main.MainView.ShowTitleLinks(
                new NavigationPanel(Window_Main.INT_DB_STR_1st_Panel_Projects, (myProject == null ? "" : MainView.GetShortString(myProject.Name, 20)) + Window_Main.INT_DB_STR_HeaderPart2, true, myProject),
                new NavigationPanel(Window_Main.INT_DB_STR_2nd_Panel_TemplateProperties, Window_Main.INT_DB_STR_2nd_Panel_TemplateProperties_Name, true, myProject),
                null,
                null,
                null);
            // The grid gets its own copy of the list; its changes reach the project through
            // ViewEditBox_Templates_UpdateObjectList.
            viewEditBox_Templates.CurrentObjectList = new List<object>(myProject.Templates);
            viewEditBox_Templates.Refresh(true);
        }

        /// <summary>
        /// Replaces the project's templates with the grid's list.
        /// </summary>
        public void ViewEditBox_Templates_UpdateObjectList(List<object> aObjectList)
        {
            // Replaces the project's list outright rather than merging into it; every grid item
            // must be a TemplateDefinition, or the cast throws InvalidCastException.
            this.mWindow_Main.GetSelectedProject().Templates = aObjectList.ConvertAll(a => (TemplateDefinition)a);
        }

        private void ViewEditBox_Templates_OnAdding(object aTemplate, TaskLog aTaskLog)
        {
            this.mWindow_Main.MainView.ShowPanel("[Panel_TemplateAdd]", true, true, new object[] { });
        }

        private void ViewEditBox_Templates_OnEditing(object aTemplate, TaskLog aTaskLog)
        {
            // The clicked template is passed on, so the fields panel edits that object itself.
            this.mWindow_Main.MainView.ShowPanel("CustomPanel_Templates_Text_Table", true, true, new object[] { aTemplate });
        }

        /// <summary>
        /// No cancels the deletion with an error in aTaskLog; otherwise the project is marked updated.
        /// </summary>
        private void ViewEditBox_Templates_OnDeleting(object aTemplate, TaskLog aTaskLog)
        {
            // A Critical error in the log is how the grid learns to keep the template; any answer
            // other than Yes counts as a refusal.
            if (MessageBox.Show("[Message_TemplateShouldBeDeleted]", "[HeaderInformation_Question]", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes) aTaskLog.AddTaskError("Deletion cancelled.", TaskResult.TaskResultCriticality.Critical, "", "");
            else this.mWindow_Main.MainView.SelectedProject.DeclareUpdate();
        }
    }
}
