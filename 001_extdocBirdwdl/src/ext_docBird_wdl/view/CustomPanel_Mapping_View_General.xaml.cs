/*
 * Shows one table data mapping of the selected project in an editable form and sets the breadcrumb
 * title links above it. Initialize stores the mapping, and Refresh must follow it to rebuild the
 * title and bind the form. When the form reports a changed attribute, the handler flags both the
 * project and the mapping as updated and calls Refresh again, so the title shows the edited name.
 */
using System.Collections.Generic;
using System.Windows.Controls;

using draretra.data.templates;
using draretra.system.tracking;
using sol_bizLibFormsGrids_blb.classes.forms;
using sol_winControls_wdl.controls.databind.forms;
using sol_winControls_wdl.controls.databind.forms.viewers;
using ecm_standard_blb.classes.templates;
using ext_docBird_wdl.model;
using ext_docBird_wdl.model.navigation;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// Logique d'interaction pour CustomPanel_Mapping_View_General.xaml
    /// </summary>
    public partial class CustomPanel_Mapping_View_General : UserControl
    {
        /// <summary>
        /// Owning window, which supplies the selected project and the MainView that draws the title
        /// links.
        /// </summary>
        Window_Main mWindow_Main;
        /// <summary>
        /// The mapping on display; it stays null until Initialize receives a table mapping, and
        /// while it is null Refresh leaves the form unbound.
        /// </summary>
        TemplateDefinition_DataMapping_Table mMapping = null;

        public CustomPanel_Mapping_View_General(Window_Main aWindow_Main)
        {
            this.Name = "CustomPanel_Mapping_View_General";
            InitializeComponent();
            this.mWindow_Main = aWindow_Main;
        }

        public void Initialize(object aMapping)
        {
            this.mMapping = null;
            // Any other object, null included, leaves mMapping null, so a later Refresh only
            // clears the title.
            if (!(aMapping is TemplateDefinition_DataMapping_Table)) return;
            this.mMapping = (TemplateDefinition_DataMapping_Table)aMapping;
        }

        public void Refresh()
        {
            MainView myMainView = this.mWindow_Main.MainView;

            // With no selected project the label is just " >"; otherwise the name goes through
            // GetShortString with a limit of 20 before " >" is appended.
            NavigationPanel myNavigationProject = new NavigationPanel("View_ProjectView", (this.mWindow_Main.GetSelectedProject() == null ? "" : MainView.GetShortString(this.mWindow_Main.GetSelectedProject().Name, 20)) + " >", true, new object[] { this.mWindow_Main.GetSelectedProject() });
            NavigationPanel myNavigationDocBirdProjectMapping = new NavigationPanel("View_ProjectView", "General Mappings", true, new object[] { this.mWindow_Main.GetSelectedProject() });
            // Unlike the project link, " >" sits inside the conditional, so a null mapping gives
            // an empty label rather than " >".
            NavigationPanel myNavigationObjectId = new NavigationPanel("CustomPanel_Mapping_View_General", (this.mMapping == null ? "" : MainView.GetShortString(this.mMapping.Name, 20) + " >"), true, new object[] { this.mWindow_Main.GetSelectedProject(), this.mMapping });
            myMainView.ShowTitleLinks(myNavigationProject, myNavigationDocBirdProjectMapping, myNavigationObjectId, null, null);

            // With no mapping only the title is cleared, and the form keeps whatever it was bound
            // to before.
            if (this.mMapping == null)
            {
                Label_Title.Content = "";
                return;
            }
            Label_Title.Content = this.mMapping.Name + " >";

            List<ObjectFormBoxPropertyAttribute> myFormBoxAttributes = new List<ObjectFormBoxPropertyAttribute>();
            // Name takes focus, the filter expression gets a large text box, and both dates are
            // read-only, so they cannot be edited in this panel.
            myFormBoxAttributes.Add(new ObjectFormBoxPropertyAttribute() { PropertyName = "Name", Label = "Name", IsFocus = true });
            myFormBoxAttributes.Add(new ObjectFormBoxPropertyAttribute() { PropertyName = "ColumnFilter_Expression", Label = "ColumnFilter_Expression", ControlType = DataFormAttribute.AttributeControlType.ControlTextBoxLarge });
            myFormBoxAttributes.Add(new ObjectFormBoxPropertyAttribute() { PropertyName = "CreationDate", Label = "Creatio Date", IsReadOnly = true });
            myFormBoxAttributes.Add(new ObjectFormBoxPropertyAttribute() { PropertyName = "LastModificationDate", Label = "Last modif Date", IsReadOnly = true });

            this.formBox_Mapping.ImageSourceSet = new FormBoxAttributeViewer.FormBoxAttributeViewer_ImageSourceSet()
            {
                Source_Edit = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ext_docBird_wdl;component/view/resources/images/image_editbox_edit_24x24.png", System.UriKind.Relative)),
                Source_Save = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ext_docBird_wdl;component/view/resources/images/image_editbox_save_24x24.png", System.UriKind.Relative)),
                Source_SaveCancel = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ext_docBird_wdl;component/view/resources/images/image_editbox_savecancel_24x24.png", System.UriKind.Relative))
            };

            // Each Refresh builds a new attribute list and image set and binds the form again.
            this.formBox_Mapping.SetObject(this.mMapping, myFormBoxAttributes);
        }

        private void formBox_Mapping_OnAttributeUpdated(DataFormAttribute aFormAttribute, TaskLog aTaskLog)
        {
            // Here the project comes from MainView.SelectedProject, not from GetSelectedProject as
            // in Refresh.
            DocBirdProject myProject = this.mWindow_Main.MainView.SelectedProject;
            myProject.DeclareUpdate();
            this.mMapping.DeclareUpdate();
            this.Refresh();
        }
    }
}
