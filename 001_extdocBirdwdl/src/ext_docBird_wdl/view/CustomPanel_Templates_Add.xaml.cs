using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using draretra.system.tracking;
using sol_winControls_wdl.controls.databind.forms.viewers;
using sol_winControls_wdl.controls.databind.forms;
using ecm_standard_blb.classes.templates;
using ext_docBird_wdl.model.navigation;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// Adds a table template to the project: its name in a form; Add opens the new template's
    /// fields, Cancel goes back to the templates.
    /// </summary>
    public partial class CustomPanel_Templates_Add : UserControl
    {
        Window_Main mWindow_Main;
        private TemplateDefinition_Text_Table mTemplate;

        /// <summary>
        /// Creates the panel of a window.
        /// </summary>
        public CustomPanel_Templates_Add(Window_Main aWindow_Main)
        {
            this.Name = "CustomPanel_Templates_Add";
            InitializeComponent();
            this.mWindow_Main = aWindow_Main;
        }

        /// <summary>
        /// Starts a fresh template each time, so a name typed in an earlier add form is not carried
        /// over.
        /// </summary>
        public void Initialize()
        {
            mTemplate = new TemplateDefinition_Text_Table();

            List<ObjectFormBoxPropertyAttribute> myFormBoxAttributes = new List<ObjectFormBoxPropertyAttribute>();
            myFormBoxAttributes.Add(new ObjectFormBoxPropertyAttribute() { PropertyName = "Name", Label = "Name", IsFocus = true });

            formBox_Template.ImageSourceSet = new FormBoxAttributeViewer.FormBoxAttributeViewer_ImageSourceSet()
            {
                Source_Edit = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ext_docBird_wdl;component/view/resources/images/image_editbox_edit_24x24.png", System.UriKind.Relative)),
                Source_Save = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ext_docBird_wdl;component/view/resources/images/image_editbox_save_24x24.png", System.UriKind.Relative)),
                Source_SaveCancel = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ext_docBird_wdl;component/view/resources/images/image_editbox_savecancel_24x24.png", System.UriKind.Relative))
            };

            formBox_Template.SetObject(mTemplate, myFormBoxAttributes);
        }

        /// <summary>
        /// Shows the title links: project, templates, add.
        /// </summary>
        public void Refresh()
        {
            MainView myMainView = this.mWindow_Main.MainView;

            NavigationPanel myNavigationProject = new NavigationPanel(Window_Main.INT_DB_STR_1st_Panel_Projects, (this.mWindow_Main.GetSelectedProject() == null ? "" : MainView.GetShortString(this.mWindow_Main.GetSelectedProject().Name, 20)) + Window_Main.INT_DB_STR_HeaderPart2, true, new object[] { this.mWindow_Main.GetSelectedProject() });
            NavigationPanel myNavigationTemplates = new NavigationPanel(Window_Main.INT_DB_STR_2nd_Panel_TemplateProperties, Window_Main.INT_DB_STR_2nd_Panel_TemplateProperties_Name, true, new object[] { this.mWindow_Main.GetSelectedProject() });
            NavigationPanel myNavigationObjectId = new NavigationPanel(Window_Main.INT_DB_STR_2nd_Panel_TemplateProperties, "Add >", true, new object[] { this.mWindow_Main.GetSelectedProject() });

            myMainView.ShowTitleLinks(myNavigationProject, myNavigationTemplates, myNavigationObjectId, null, null);
        }

        private void button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.mWindow_Main.MainView.ShowPanel("[Panel_Templates]", true, false, new object[] { });
        }

        /// <summary>
        /// Gives the template a new id; it is added to the project only if it has a name, and its
        /// fields panel takes the place of this panel.
        /// </summary>
        private void button_Add_Click(object sender, RoutedEventArgs e)
        {
            this.mTemplate.Id = Guid.NewGuid().ToString();
            this.mTemplate.DeclareUpdate();
            TaskLog myTaskLog = new TaskLog(TaskLog.LogMode.Enabled);

            if (string.IsNullOrEmpty(this.mTemplate.Name))
            {
                myTaskLog.AddTaskError("Error : Set name for this object.", TaskResult.TaskResultCriticality.Error, "Template", "");
                this.mWindow_Main.MainView.ShowMessageBox(myTaskLog);
                return;
            }

            this.mWindow_Main.GetSelectedProject().Templates.Add(this.mTemplate);
            this.mWindow_Main.MainView.SelectedProject.DeclareUpdate();
            this.mWindow_Main.MainView.ShowPanelAndForgetMe("CustomPanel_Templates_Text_Table", true, true, new object[] { this.mTemplate });
        }
    }
}
