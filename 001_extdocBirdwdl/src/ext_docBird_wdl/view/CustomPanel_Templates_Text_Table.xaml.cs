using System.Collections.Generic;
using System.Windows.Controls;

using draretra.system.tracking;
using sol_bizLibFormsGrids_blb.classes.grids;
using ecm_standard_blb.classes.templates;
using ext_docBird_wdl.model;
using ext_docBird_wdl.view.controls;
using ext_docBird_wdl.model.navigation;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// The fields of a table template; editing a field shows its details.
    /// </summary>
    public partial class CustomPanel_Templates_Text_Table : UserControl
    {
        private Window_Main mWindow_Main;
        private TemplateDefinition_Text_Table mTemplate;

        /// <summary>
        /// Creates the panel of a window; the grid offers only the edit action.
        /// </summary>
        public CustomPanel_Templates_Text_Table(Window_Main aWindow_Main)
        {
            this.Name = Window_Main.INT_DB_STR_3rd_Panel_Template;
            this.mWindow_Main = aWindow_Main;
            InitializeComponent();
            viewEditBox_Fields.AvailableActions = new List<ObjectListGridBox.ObjectListGridBox_Action> { ObjectListGridBox.ObjectListGridBox_Action.Update };
            viewEditBox_Fields.OnEditing += new ObjectListGridBox.EventHandler(ViewEditBox_Fields_OnEditing);
        }

        /// <summary>
        /// Shows the fields of a template (none for null).
        /// </summary>
        public void Initialize(TemplateDefinition_Text_Table aTemplate)
        {
            this.mTemplate = aTemplate;
            viewEditBox_Fields.ImageSourceSet = this.mWindow_Main.MainView.ObjectListGridBox_ImageSourceSet;
            viewEditBox_Fields.DataColumns = new List<CustomDataColumn>() {
                new CustomDataColumn() { Text = "Index", BoundDataField = "Index", Width = "60", IsSorted = true },
                new CustomDataColumn() { Text = "Name", BoundDataField = "Name", Width = "200" }
            };
            viewEditBox_Fields.Initialize();
        }

        /// <summary>
        /// Shows the title links (project, templates, template), the title and the fields.
        /// </summary>
        public void Refresh()
        {
            DocBirdProject myProject = this.mWindow_Main.GetSelectedProject();

            this.mWindow_Main.MainView.ShowTitleLinks(
                new NavigationPanel(Window_Main.INT_DB_STR_1st_Panel_Projects, (myProject == null ? "" : MainView.GetShortString(myProject.Name, 20)) + Window_Main.INT_DB_STR_HeaderPart2, true, myProject),
                new NavigationPanel(Window_Main.INT_DB_STR_2nd_Panel_TemplateProperties, Window_Main.INT_DB_STR_2nd_Panel_TemplateProperties_Name, true, myProject),
                new NavigationPanel(Window_Main.INT_DB_STR_3rd_Panel_Template, this.mTemplate == null ? "" : MainView.GetShortString(this.mTemplate.Name, 20) + Window_Main.INT_DB_STR_HeaderPart3Model, true, myProject, this.mTemplate),
                null,
                null);

            Label_Title.Content = this.mTemplate == null ? "" : this.mTemplate.Name;
            viewEditBox_Fields.CurrentObjectList = this.mTemplate == null ? new List<object>() : new List<object>(this.mTemplate.DataFields);
            viewEditBox_Fields.Refresh(true);
        }

        /// <summary>
        /// Shows the details of the field in the field panel.
        /// </summary>
        private void ViewEditBox_Fields_OnEditing(object aField, TaskLog aTaskLog)
        {
            this.mWindow_Main.MainView.ShowPanel(Window_Main.INT_DB_STR_3rd_Panel_FieldDetail, true, true, this.mTemplate, aField);
        }
    }
}
