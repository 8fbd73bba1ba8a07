/*
 * Shows and edits one field of a text-table template in a form box, and keeps the window's title
 * links and heading in step with it. Initialize must come first: it stores the template and field,
 * keeps the field's current name, clears the field's Title and Description values for the
 * template's variant ids, and then builds the form. UpdateValues reacts to an edited attribute by
 * marking the template and the selected project as updated. When the edited attribute is the one
 * named by the description constant, it first renames the field across the project, and in every
 * case it then calls Refresh. CheckValues checks any field on its own and reports through a
 * TaskLog.
 */
using ext_docBird_wdl;
using ext_docBird_wdl.model.navigation;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using ecm_standard_blb.classes.templates;
using draretra.data.objects;
using draretra.data.templates;
using sol_bizLibFormsGrids_blb.classes.forms;
using static sol_bizLibFormsGrids_blb.classes.forms.DataFormAttribute;
using sol_winControls_wdl.controls.databind.forms;
using draretra.system.tracking;
using static sol_winControls_wdl.controls.databind.forms.viewers.FormBoxAttributeViewer;

namespace ext_docBird_wdl.view
{
	public partial class CustomPanel_Template_Field_View : UserControl
	{
		Window_Main mainWindow;
		TemplateDefinition_Text_Table template;
		ObjectAttribute dataField;
		// The field's name before the form box writes a new one.
		string dataFieldName;

		#region constructors
		public CustomPanel_Template_Field_View(Window_Main aWindow_Main)
		{
			InitializeComponent();
			// The control is named with the third-panel field-detail constant, so it carries that
			// panel name.
			this.Name = Window_Main.INT_DB_STR_3rd_Panel_FieldDetail;
			mainWindow = aWindow_Main;
		}
		#endregion

		#region initialize
		public void Initialize(TemplateDefinition_Text_Table aTemplate, ObjectAttribute aDataField)
		{

			this.template = aTemplate;
			this.dataField = aDataField;
			this.dataFieldName = aDataField.Name;

			// Each clear is skipped when that value is null, because ClearValues is called on it
			// directly.
			if (dataField.Title != null)
				dataField.Title.ClearValues(template.GetVariantIds());

			if (dataField.Description != null)
				dataField.Description.ClearValues(template.GetVariantIds());

			MakeFieldForm();

		}
		#endregion

		#region make field form
		void MakeFieldForm()
		{
			List<DataFormAttributeOption> lVariantOptions = new List<DataFormAttributeOption>();

			foreach (TemplateDefinition_Text_Table.TemplateDefinition_Text_Table_Variant tVariant in template.Variants)
			{
				// A variant with no Title gets an empty label rather than a null one.
				lVariantOptions.Add(new DataFormAttributeOption(tVariant.Id, tVariant.Title == null ? "" : tVariant.Title.GetLabel()));
			}

			List<DataFormAttributeOption> lNumberOptions = new List<DataFormAttributeOption>();

			// Builds 255 options, "1" to "255", each using the number as both value and label;
			// they feed the ComboBox of the first property.
			for (int i = 1; i <= 255; i++)
			{
				lNumberOptions.Add(new DataFormAttributeOption(i.ToString(), i.ToString()));
			}

			List<ObjectFormBoxPropertyAttribute> lProperties = new List<ObjectFormBoxPropertyAttribute>()
			{
				 new ObjectFormBoxPropertyAttribute()	 { PropertyName = Window_Main.INT_DB_attribute_templ_1_Title, Label=Window_Main.INT_DB_attribute_templ_1_Title
					 ,ControlType=AttributeControlType.ComboBox
					,Options = lNumberOptions }
				,new ObjectFormBoxPropertyAttribute()	 { PropertyName = Window_Main.INT_DB_attribute_templ_Description, Label=Window_Main.INT_DB_attribute_templ_Description  }
				,new ObjectFormBoxPropertyAttribute() { PropertyName = Window_Main.INT_DB_attribute_grid_12_Field_DataEntryHelper, Label=Window_Main.INT_DB_attribute_grid_12_Field_DataEntryHelper, ControlType=AttributeControlType.Truth }
			};				
            
			// Each icon path is the image path, the images folder and a per-icon constant joined
			// in that order; the Uri constructor throws if the result is not a valid URI.
			formBox_Field.ImageSourceSet = new FormBoxAttributeViewer_ImageSourceSet
			{
				Source_Edit = new BitmapImage(new Uri(Window_Main.INT_DB_STR_ImgPathIn
							+ Window_Main.INT_DB_STR_ImagesFolder
							+ Window_Main.INT_DB_STR_ImgExt_Edit)),
				Source_Save = new BitmapImage(new Uri(Window_Main.INT_DB_STR_ImgPathIn
							+ Window_Main.INT_DB_STR_ImagesFolder
							+ Window_Main.INT_DB_STR_ImgExt_Save)),
				Source_SaveCancel = new BitmapImage(new Uri(Window_Main.INT_DB_STR_ImgPathIn
							+ Window_Main.INT_DB_STR_ImagesFolder
							+ Window_Main.INT_DB_STR_ImgExt_SaveCancel))
			};

			// SetObject receives the field itself with the three property descriptions, so edits
			// made in the form box are written to dataField.
			formBox_Field.SetObject(dataField, lProperties);
		}
		#endregion

		#region refresh
		public void Refresh()
		{
			MainView lMainView = mainWindow.MainView;

			// With no selected project the name part is empty, but the header suffix is still
			// appended.
			NavigationPanel lNavigationPanel = new NavigationPanel(
				Window_Main.INT_DB_STR_1st_Panel_Projects
				, (mainWindow.GetSelectedProject() == null ? "" : MainView.GetShortString(mainWindow.GetSelectedProject().Name, 20)) + Window_Main.INT_DB_STR_HeaderPart2
				, true, mainWindow.GetSelectedProject());
			NavigationPanel lNavigationPanel_Overview = new NavigationPanel(
				Window_Main.INT_DB_STR_2nd_Panel_TemplateProperties
				, Window_Main.INT_DB_STR_2nd_Panel_TemplateProperties_Name
				, true, mainWindow.GetSelectedProject());
			// The conditional wraps the whole concatenation, so a null template yields an empty
			// text with no suffix at all.
			NavigationPanel lNavigationPanel_Model = new NavigationPanel(
					Window_Main.INT_DB_STR_3rd_Panel_Template
					, template == null ? "" : MainView.GetShortString(template.Name, 20) + Window_Main.INT_DB_STR_HeaderPart3Model
					, true, mainWindow.GetSelectedProject(), template);

			// The last two slots are passed as null, so only three title links are set.
			lMainView.ShowTitleLinks(
				lNavigationPanel
				, lNavigationPanel_Overview
				, lNavigationPanel_Model
				, null
				, null
			);

			// With no field the heading is cleared; otherwise it shows the name plus " (Field)",
			// e.g. "Amount (Field)".
			if (dataField == null)
			{
				Label_Title.Content = "";
				return;
			}

			Label_Title.Content = dataField.Name + " (Field)";
		}
		#endregion

		#region update values
		private void UpdateValues(DataFormAttribute aFormAttribute, TaskLog aLog)
		{
			// A null attribute, or one whose name matches no case, lands in default, which only
			// marks the template and project as updated.
			switch (aFormAttribute == null ? null : aFormAttribute.Name)
			{
				default:
					template.DeclareUpdate();
					mainWindow.MainView.SelectedProject.DeclareUpdate();
					break;
				case Window_Main.INT_DB_attribute_templ_Description:
					// The form box has already written the new Name, so the old one is the name kept
					// from before; UpdateFieldName needs both names for the project-wide rename.
					string lOldName = dataFieldName;
					// The chained assignment also updates dataFieldName, so a second rename in a
					// row passes this new name as its old one.
					string lNewName = dataFieldName = aFormAttribute.GetValue();
					dataField.Title.SetValue(lNewName);					
					mainWindow.MainView.SelectedProject.UpdateFieldName(template, lOldName, lNewName);
					template.DeclareUpdate();
					mainWindow.MainView.SelectedProject.DeclareUpdate();
					break;
			}

			// Refresh runs after every update, so the heading shows the field's current name.
			Refresh();

		}
		#endregion

		#region check values
		public TaskLog CheckValues(ObjectAttribute aField)
		{

			// Each call gets a new log. A null field returns at once with one error; otherwise a
			// null or empty name adds one error, and the log is returned, possibly empty.
			TaskLog lLog = new TaskLog(TaskLog.LogMode.CommandLine);

			if (aField == null)
			{
				lLog.AddTaskError("Invalid field.", TaskResult.TaskResultCriticality.Error, "CheckValues", "");
				return lLog;
			}

			if (aField.Name == null || aField.Name == "")
			{
				lLog.AddTaskError("No `name` specified for the field.", TaskResult.TaskResultCriticality.Error, "CheckValues", "");
			}

			return lLog;

		}
		#endregion

	}
}
