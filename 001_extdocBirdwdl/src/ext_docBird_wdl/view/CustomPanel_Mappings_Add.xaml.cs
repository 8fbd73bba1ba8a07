/*
 * Builds a new table data mapping in a form, checks it, and appends it to the selected project's
 * mapping list. Initialize must run first, because it creates the empty mapping that the form
 * binds to, while Refresh sets the breadcrumb links. The Add button stamps an Id and dates and
 * validates through CheckValues. Only when the log holds no errors does it add the mapping, flag
 * the project as updated and move on to the general view with the new mapping. Cancel returns to
 * the mapping list without adding anything.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using draretra.data.templates;
using draretra.system.tracking;
using sol_bizLibFormsGrids_blb.classes.forms;
using sol_winControls_wdl.controls.databind.forms.viewers;
using sol_winControls_wdl.controls.databind.forms;
using ecm_standard_blb.classes.templates;
using ext_docBird_wdl.model.navigation;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// Logique d'interaction pour CustomPanel_Mappings_Add.xaml
    /// </summary>
    public partial class CustomPanel_Mappings_Add : UserControl
    {
        Window_Main mWindow_Main;
        /// <summary>
        /// The mapping being built; each Initialize replaces it, and only a successful Add puts it
        /// into the project.
        /// </summary>
        private TemplateDefinition_DataMapping_Table mMapping;

        public CustomPanel_Mappings_Add(Window_Main aWindow_Main)
        {
            this.Name = "CustomPanel_Mappings_Add";
            InitializeComponent();
            this.mWindow_Main = aWindow_Main;
        }

        public void Initialize()
        {
            // A fresh object on every call, so values typed during an earlier visit are dropped.
            mMapping = new TemplateDefinition_DataMapping_Table();

            List<ObjectFormBoxPropertyAttribute> myFormBoxAttributes = new List<ObjectFormBoxPropertyAttribute>();

			// Only Name and the filter expression are offered; the Add button sets the Id and the
			// dates.
			myFormBoxAttributes.Add(new ObjectFormBoxPropertyAttribute() { PropertyName = "Name", Label = "Name", IsFocus = true });
			myFormBoxAttributes.Add(new ObjectFormBoxPropertyAttribute() { PropertyName = "ColumnFilter_Expression", Label = "ColumnFilter_Expression", ControlType = DataFormAttribute.AttributeControlType.ControlTextBoxLarge });

			formBox_Mapping.ImageSourceSet = new FormBoxAttributeViewer.FormBoxAttributeViewer_ImageSourceSet()
			{
				Source_Edit = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ext_docBird_wdl;component/view/resources/images/image_editbox_edit_24x24.png", System.UriKind.Relative)),
				Source_Save = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ext_docBird_wdl;component/view/resources/images/image_editbox_save_24x24.png", System.UriKind.Relative)),
				Source_SaveCancel = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ext_docBird_wdl;component/view/resources/images/image_editbox_savecancel_24x24.png", System.UriKind.Relative))
			};

            formBox_Mapping.SetObject(mMapping, myFormBoxAttributes);
        }

        public void Refresh()
        {
            MainView myMainView = this.mWindow_Main.MainView;

            NavigationPanel myNavigationProject = new NavigationPanel("View_ProjectView", (this.mWindow_Main.GetSelectedProject() == null ? "" : MainView.GetShortString(this.mWindow_Main.GetSelectedProject().Name, 20)) + " >", true, new object[] { this.mWindow_Main.GetSelectedProject() });
            NavigationPanel myNavigationDocBirdProjectMapping = new NavigationPanel("View_ProjectView", "Mappings", true, new object[] { this.mWindow_Main.GetSelectedProject() });
            // The third link, labelled "Add >", leads back to the mapping list panel.
            NavigationPanel myNavigationObjectId = new NavigationPanel("CustomPanel_Mappings", "Add >", true, new object[] { this.mWindow_Main.GetSelectedProject() });

            myMainView.ShowTitleLinks(myNavigationProject, myNavigationDocBirdProjectMapping, myNavigationObjectId, null, null);
        }

        private void button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Goes back to the list without touching the project, so nothing typed here is kept.
            this.mWindow_Main.MainView.ShowPanel("CustomPanel_Mappings", true, false, new object[] { });
        }

        private void button_Add_Click(object sender, RoutedEventArgs e)
        {
            // The Id is assigned before validation, so a failed check leaves an Id on the object,
            // and the next click assigns one again.
            this.mMapping.Id = this.mWindow_Main.GetSelectedProject().GenerateMappingId();

            // Creation and last modification share one timestamp string: year-month-day, then a
            // 24-hour time with milliseconds.
            mMapping.CreationDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            mMapping.LastModificationDate = mMapping.CreationDate;
            TaskLog myTaskLog = new TaskLog();
            myTaskLog.AddTaskResults(CheckValues(this.mMapping));

            // On errors the messages are shown and the method returns before the add, so the panel
            // stays with the same mapping and the user can correct the name and press Add again.
            if (myTaskLog.HasTaskErrorsOrExceptions())
            {
                this.mWindow_Main.MainView.ShowMessageBox(myTaskLog);
                return;
            }

            this.mWindow_Main.GetSelectedProject().Mappings.Add(this.mMapping);
            this.mWindow_Main.MainView.SelectedProject.DeclareUpdate();
            // The new mapping is passed as the argument of the general view panel.
            this.mWindow_Main.MainView.ShowPanelAndForgetMe("CustomPanel_Mapping_View_General", true, true, new object[] { this.mMapping });
        }

        public TaskLog CheckValues(TemplateDefinition_DataMapping_Table aMapping)
        {
            // The log holds only Error entries, one at most, and an empty log lets the add go
            // ahead.
            TaskLog myTaskLog = new TaskLog(TaskLog.LogMode.Enabled);
            if (aMapping != null)
            {
                // A null or empty Name is an error, but a name made only of spaces passes. The
                // single | evaluates both tests, which cannot throw because comparing a null
                // string with "" is allowed.
                if (!(aMapping.Name == null | aMapping.Name == "")) { }
                else myTaskLog.AddTaskError("Error : Set name for this object.", TaskResult.TaskResultCriticality.Error, "Mapping", "");
            }
            else myTaskLog.AddTaskError("Error : No value.", TaskResult.TaskResultCriticality.Error, "Mapping", "");
            return myTaskLog;
        }
    }
}
