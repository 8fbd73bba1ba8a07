/*
 * Edits one extract option profile: where its input comes from (a file or a folder with a filter),
 * the input and output formats and their settings, the input and output templates, the mapping
 * between them, and the output folder and file-name filter. Initialize binds a profile and loads
 * the settings objects its references point to, and Refresh then copies the profile into the
 * controls. Most change handlers read the RepositoryFile XML stored as the Input or Output value,
 * change it, and write it back with SetValue. A set of guard flags stops those handlers from
 * writing while Refresh or a helper fills a control. MainWindow must be set before Refresh or any
 * handler that reaches MainWindow.MainView runs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using ext_docBird_wdl.model;
using ext_docBird_wdl.view.SettingsDefinitionEditors;
using ecm_standard_blb.classes.documents.handlers;
using ecm_standard_blb.classes.settings;
using ecm_standard_blb.classes.templates;
using sol_bizLibFormsGrids_blb.classes.forms;
using draretra.data.configuration;
using draretra.data.database;
using draretra.data.information;
using draretra.data.objects;
using draretra.data.repository;
using draretra.data.settings;
using draretra.data.templates;
using draretra.system.tracking;
using sol_winControls_wdl.controls.databind.forms;
using sol_winControls_wdl.controls.databind.forms.viewers;

namespace ext_docBird_wdl.view
{
	/// <summary>
	/// Interaction logic for OptionProfile_Extract_EditViewBox.xaml
	/// </summary>
	public partial class OptionProfile_Extract_EditViewBox : UserControl
	{
		#region --- Fields ---
		
		/// <summary>
		/// The profile being edited. It is null until Initialize is given one, and most handlers
		/// assume it is set.
		/// </summary>
		private DocBirdProjectOptionProfile OptionProfile;
		
		/// <summary>
		/// Guard flags, one per control or group. While a flag is true, the matching change handler
		/// returns before writing to the profile, so a value that Refresh or a helper puts into a
		/// control is not stored again. Every flag starts true, so these handlers write nothing
		/// until Refresh has run once and cleared all eleven.
		/// </summary>
		private bool bIsInternalInputTemplateChanged = true;
		private bool bIsInternalKindChanged = true;
		private bool bIsInternalInputFormatChanged = true;
		private bool bIsInternalOutputTemplateChanged = true;
		private bool bIsInternalOutputFormatChanged = true;
		private bool bIsInternalMappingChanged = true;
		private bool bIsInternalFilePathChanged = true;
		private bool bIsInternalFolderPathChanged = true;
		private bool bIsInternalOutputFolderPathChanged = true;
		private bool bIsInternalFolderFilterChanged = true;
		private bool bIsInternalOutputFolderFilterChanged = true;
		
		#endregion
		
		#region --- Constructors ---

		/// <summary>
		/// Leaves MainWindow null, so Refresh and the handlers that use MainWindow.MainView cannot
		/// run until it is assigned.
		/// </summary>
		public OptionProfile_Extract_EditViewBox()
		{
			InitializeComponent();
		}
		/// <summary>
		/// MainWindow is stored before the XAML loads. Initialize(null) only clears OptionProfile
		/// and returns, so the caller must pass a real profile to Initialize and then call Refresh.
		/// </summary>
		public OptionProfile_Extract_EditViewBox(Window_Main aWindow_Main)
		{
			MainWindow = aWindow_Main;
			InitializeComponent();
			
			Initialize(null);
		}
		
		#region --- Properties ---
		
		/// <summary>
		/// The source of the selected project, its templates and mappings, the panels opened by
		/// name, and the default Files directory used by the dialogs.
		/// </summary>
		public Window_Main MainWindow { get; set; }
		
		#endregion
		
		#endregion
		
		#region --- Methods ---
		
		#region Initialize and Refresh
		
		/// <summary>
		/// Binds the profile and prepares its Input and Output for editing, but fills no combo box
		/// or text box; Refresh does that. A side is touched only when it has a Configuration with
		/// a SettingsDefinitionReference.
		/// </summary>
		public void Initialize(DocBirdProjectOptionProfile aOptionProfile)
		{
			OptionProfile = aOptionProfile;
			
			if (OptionProfile == null)
				return;
			
			// Input
			if ((OptionProfile.Input != null) && (OptionProfile.Input.Configuration != null) && (OptionProfile.Input.Configuration.SettingsDefinitionReference != null))
			{
				// Marks the input as holding an information value, which the Input
				// GetStringValue/SetValue calls below rely on.
				OptionProfile.Input.ValueType = ObjectAttributeValueType.Information;

				var lLog = new TaskLog();
											
				if (string.IsNullOrEmpty(OptionProfile.Input.Configuration.InformationFormatId) == false)
				{
					// The format id chooses the settings type, compared without regard to case:
					// "document_txt_table" loads delimited plain-text settings and
					// "document_csv_table" loads Excel settings. Any other id, or an empty one,
					// leaves SettingsDefinitionObject as it was.
					if (OptionProfile.Input.Configuration.InformationFormatId.ToLower() == "document_txt_table")
					{
						OptionProfile.Input.Configuration.SettingsDefinitionObject = 
							(SettingsDefinition_File_PlainTextDelimited)alrorio.data.InformationReferenceLoader.LoadReferedObject(OptionProfile.Input.Configuration.SettingsDefinitionReference, typeof(SettingsDefinition_File_PlainTextDelimited), lLog, null, null, null, null);
						
						// If loading logged an error or exception, a new default settings object
						// takes the place of what was loaded, so the editors get an object of the
						// expected type.
						if (lLog.HasTaskErrorsOrExceptions() == true)
							OptionProfile.Input.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_PlainTextDelimited();
					}
					else if (OptionProfile.Input.Configuration.InformationFormatId.ToLower() == "document_csv_table")
					{
						OptionProfile.Input.Configuration.SettingsDefinitionObject = 
							(SettingsDefinition_File_Excel)alrorio.data.InformationReferenceLoader.LoadReferedObject(OptionProfile.Input.Configuration.SettingsDefinitionReference, typeof(SettingsDefinition_File_Excel), lLog, null, null, null, null);
						
						if (lLog.HasTaskErrorsOrExceptions() == true)
							OptionProfile.Input.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_Excel();
					}
				}
			}
			
			// Output
			if ((OptionProfile.Output != null) && (OptionProfile.Output.Configuration != null) && (OptionProfile.Output.Configuration.SettingsDefinitionReference != null))
			{
				// The output side is always a folder. The folder path and the file-name filter are
				// kept in the stored RepositoryFile.
				OptionProfile.Output.ValueType = ObjectAttributeValueType.Information;
				OptionProfile.Output.InformationCarrier = InformationCarrier.Folder;

				var lLog = new TaskLog();
				
				OptionProfile.Output.InformationCarrier = InformationCarrier.Folder;
				
				if (string.IsNullOrEmpty(OptionProfile.Output.Configuration.InformationFormatId) == false)
				{
					if (OptionProfile.Output.Configuration.InformationFormatId.ToLower() == "document_txt_table")
					{
						OptionProfile.Output.Configuration.SettingsDefinitionObject = 
							(SettingsDefinition_File_PlainTextDelimited)alrorio.data.InformationReferenceLoader.LoadReferedObject(OptionProfile.Output.Configuration.SettingsDefinitionReference, typeof(SettingsDefinition_File_PlainTextDelimited), lLog, null, null, null, null);
						
						if (lLog.HasTaskErrorsOrExceptions() == true)
							OptionProfile.Output.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_PlainTextDelimited();
					}
					else if (OptionProfile.Output.Configuration.InformationFormatId.ToLower() == "document_csv_table")
					{
						OptionProfile.Output.Configuration.SettingsDefinitionObject = 
							(SettingsDefinition_File_Excel)alrorio.data.InformationReferenceLoader.LoadReferedObject(OptionProfile.Output.Configuration.SettingsDefinitionReference, typeof(SettingsDefinition_File_Excel), lLog, null, null, null, null);
						
						if (lLog.HasTaskErrorsOrExceptions() == true)
							OptionProfile.Output.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_Excel();
					}
				}
			}
			
			
			// Only the Name property of the profile is shown in the form box.
			var lFormBoxAttributes = new List<ObjectFormBoxPropertyAttribute>();
			lFormBoxAttributes.Add(new ObjectFormBoxPropertyAttribute() { PropertyName = "Name", Label = "Name" });
			
			// The edit, save and cancel images are set before SetObject hands the profile to the
			// form box.
			formBox_OptionProfile.ImageSourceSet = new FormBoxAttributeViewer.FormBoxAttributeViewer_ImageSourceSet()
			{
				Source_Edit = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/sol_winControls_wdl;component/sources/images_24x24/object_edit_24x24.png")),
				Source_Save = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/sol_winControls_wdl;component/sources/images_24x24/object_save_24x24.png")),
				Source_SaveCancel = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/sol_winControls_wdl;component/sources/images_24x24/object_cancel_24x24.png"))
			};

			formBox_OptionProfile.SetObject(OptionProfile, lFormBoxAttributes);
		}
		
		/// <summary>
		/// Copies the profile into every control. Each block sets its guard flag, changes the
		/// control, then clears the flag, so the change handlers do not write the values back. With
		/// a null profile the controls fall back to their first entry and empty text.
		/// </summary>
		public void Refresh()
		{
			// Input Format
			bIsInternalInputFormatChanged = true;

			// Input.Configuration must be non-null here; a null InformationFormatId matches no
			// item. Matching is case-insensitive.
			if (OptionProfile != null)
				ComboBox_InputFormat.SelectedItem = ComboBox_InputFormat.Items.Cast<ComboBoxItem>().Where(ci => ci.Tag.ToString().ToLower() == OptionProfile.Input.Configuration.InformationFormatId?.ToLower()).FirstOrDefault();
			
			// A format id that matches no item, or a null profile, selects the first item, which
			// the button code treats as "no format".
			if (ComboBox_InputFormat.SelectedItem == null)
				ComboBox_InputFormat.SelectedIndex = 0;

			// Output Format
			bIsInternalInputFormatChanged = false;
			// The output format is matched by tag in the same way as the input format, without
			// regard to case.
			bIsInternalOutputFormatChanged = true;
			
			if (OptionProfile != null)
				ComboBox_OutputFormat.SelectedItem = ComboBox_OutputFormat.Items.Cast<ComboBoxItem>().Where(ci => ci.Tag.ToString().ToLower() == OptionProfile.Output.Configuration.InformationFormatId?.ToLower()).FirstOrDefault();
			
			if (ComboBox_OutputFormat.SelectedItem == null)
				ComboBox_OutputFormat.SelectedIndex = 0;
			
			bIsInternalOutputFormatChanged = false;
			
			// Folder and File Paths
			bIsInternalFolderPathChanged = true;
			bIsInternalFolderFilterChanged = true;
			bIsInternalFilePathChanged = true;

			// The path boxes are cleared first, so the kind that is not in use shows no stale
			// text.
			TextBox_InputFilePath.Text = "";
			TextBox_InputFolderFilter.Text = "";
			TextBox_InputFolderPath.Text = "";
			
			RepositoryFile lFile = null;
			
			string lRepositoryFileXml = "";
			
			if (OptionProfile != null)
			{
				// The input value is a RepositoryFile in XML. If it cannot be parsed, all three
				// boxes stay empty.
				lRepositoryFileXml = OptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
				lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);
				
				if (lFile != null)
				{
					// A File carrier shows only the path. A Folder carrier shows the path and its
					// filter. Any other carrier shows nothing.
					switch (OptionProfile.Input.InformationCarrier)
					{
						case InformationCarrier.File:
							TextBox_InputFilePath.Text = lFile.Path;
							break;
						case InformationCarrier.Folder:
							TextBox_InputFolderPath.Text = lFile.Path;
							TextBox_InputFolderFilter.Text = lFile.Filter;
							break;
					}
				}
			}
			
			bIsInternalFolderPathChanged = false;
			bIsInternalFolderFilterChanged = false;
			bIsInternalFilePathChanged = false;
		
			// Kind
			bIsInternalKindChanged = true;

			// The kind item whose tag equals the carrier's enum name, lowercased, is selected. For
			// example, InformationCarrier.Folder becomes "folder".
			if (OptionProfile != null)
				ComboBox_InputKind.SelectedItem = ComboBox_InputKind.Items.Cast<ComboBoxItem>().Where(ci => ci.Tag.ToString().ToLower() == OptionProfile.Input.InformationCarrier.ToString().ToLower()).FirstOrDefault();
			
			if (ComboBox_InputKind.SelectedItem == null)
				ComboBox_InputKind.SelectedIndex = 0;

			bIsInternalKindChanged = false;
			
			RefreshOutputFolder();
			
			// Templates
			bIsInternalInputTemplateChanged = true;
			bIsInternalOutputTemplateChanged = true;
			bIsInternalMappingChanged = true;
			
			// The flags are true while the lists are cleared, because clearing a list that has a
			// selection raises SelectionChanged. Index 0 in both lists is always the empty entry,
			// whose Tag is null; the project templates follow in the project's order.
			ComboBox_InputTemplate.Items.Clear();
			ComboBox_InputTemplate.Items.Add(new ComboBoxItem() { Content = "[Miscellaneous_Empty]", Tag = null });
			bIsInternalInputTemplateChanged = false;
			
			ComboBox_OutputTemplate.Items.Clear();
			ComboBox_OutputTemplate.Items.Add(new ComboBoxItem() { Content = "[Miscellaneous_Empty]", Tag = null });
			bIsInternalOutputTemplateChanged = false;
			
			// Every project template is added to both lists, so the input and output lists hold
			// the same items at the same indexes.
			if (MainWindow.MainView.SelectedProject != null)
			{
				foreach (TemplateDefinition_Text_Table lItem in MainWindow.MainView.SelectedProject.Templates)
				{
					ComboBox_InputTemplate.Items.Add(new ComboBoxItem() { Content = (lItem.Name == null ? "" : lItem.Name), Tag = lItem });
					ComboBox_OutputTemplate.Items.Add(new ComboBoxItem() { Content = (lItem.Name == null ? "" : lItem.Name), Tag = lItem });
				}
			}
			
			// The template flags are already false here, so each selection below runs its
			// SelectionChanged handler. That handler writes the selected Id, or null for the empty
			// entry, back into TemplateDefinitionReference and rebuilds the mapping list. A stored
			// ObjectId that matches no template ends on the empty entry.
			if (OptionProfile != null)
				ComboBox_InputTemplate.SelectedItem = ComboBox_InputTemplate.Items.Cast<ComboBoxItem>().Where(ci => ci.Tag != null && OptionProfile.Input.Configuration.TemplateDefinitionReference != null && ((TemplateDefinition_Text_Table)ci.Tag).Id == OptionProfile.Input.Configuration.TemplateDefinitionReference.ObjectId).FirstOrDefault();
			
			if (ComboBox_InputTemplate.SelectedItem == null & ComboBox_InputTemplate.Items.Count > 0)
				ComboBox_InputTemplate.SelectedIndex = 0;
			
			if (OptionProfile != null)
				ComboBox_OutputTemplate.SelectedItem = ComboBox_OutputTemplate.Items.Cast<ComboBoxItem>().Where(ci => ci.Tag != null && OptionProfile.Output.Configuration.TemplateDefinitionReference != null && ((TemplateDefinition_Text_Table)ci.Tag).Id == OptionProfile.Output.Configuration.TemplateDefinitionReference.ObjectId).FirstOrDefault();
			
			if (ComboBox_OutputTemplate.SelectedItem == null & ComboBox_OutputTemplate.Items.Count > 0)
				ComboBox_OutputTemplate.SelectedIndex = 0;

			// RefreshMapping must run after both template selections, because the mappings it
			// lists depend on them. RefreshEnable runs last, so the edit icons follow the final
			// mapping selection.
			RefreshInputFormatButton();
			RefreshMapping();
			RefreshInputKind();
			RefreshEnable();

			// Final
			bIsInternalMappingChanged = false;
		}
		/// <summary>
		/// Shows the stored output folder and filter under the two output guard flags, so filling
		/// the boxes does not write the shown text back into Output.
		/// </summary>
		private void RefreshOutputFolder()
		{
			bIsInternalOutputFolderPathChanged = true;
			bIsInternalOutputFolderFilterChanged = true;
			
			TextBox_OutputFolderPath.Text = "";
			TextBox_OutputFolderFilter.Text = "";
			
			if (OptionProfile != null)
			{
				string lRepositoryFileXml = OptionProfile.Output.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
				RepositoryFile lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);
				
				if (lFile != null)
				{
					TextBox_OutputFolderPath.Text = lFile.Path;
					TextBox_OutputFolderFilter.Text = lFile.Filter;
					
					if (lFile.Filter != null)
					{
						// The filter is shown as stored, with its tokens as texts. Example: stored
						// "Out_[filter_token_1].TXT" shows as "Out_[Filter_Text_1].TXT".
						TextBox_OutputFolderFilter.Text = TextBox_OutputFolderFilter.Text.Replace("[filter_token_1]", "[Filter_Text_1]");
						TextBox_OutputFolderFilter.Text = TextBox_OutputFolderFilter.Text.Replace("[filter_token_2]", "[Filter_Text_2]");
						TextBox_OutputFolderFilter.Text = TextBox_OutputFolderFilter.Text.Replace("[filter_token_3]", "[Filter_Text_3]");
						TextBox_OutputFolderFilter.Text = TextBox_OutputFolderFilter.Text.Replace("[filter_token_4]", "[Filter_Text_4]");
					}
				}
			}
			
			bIsInternalOutputFolderPathChanged = false;
			bIsInternalOutputFolderFilterChanged = false;
		}
		/// <summary>
		/// Shows the file row for kind index 1 and the folder row for index 2. Index 0, or no
		/// selection, hides both.
		/// </summary>
		private void RefreshInputKind()
		{
			Grid_InputFile.Visibility = System.Windows.Visibility.Collapsed;
			Grid_InputFolder.Visibility = System.Windows.Visibility.Collapsed;
			
			switch (ComboBox_InputKind.SelectedIndex)
			{
				case 1:
					Grid_InputFile.Visibility = System.Windows.Visibility.Visible;
					break;
				case 2:
					Grid_InputFolder.Visibility = System.Windows.Visibility.Visible;
					break;
			}
		}
		/// <summary>
		/// Sets the format buttons and the detect and update-template controls from the current
		/// selections and the file system.
		/// </summary>
		private void RefreshInputFormatButton()
		{
			Button_InputFormat.IsEnabled = ComboBox_InputFormat.SelectedIndex > 0;
			
			Image_DetectInputTemplate.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Gray);
			Image_DetectInputTemplate.TextDecorations = null;
			Image_DetectInputTemplate.IsEnabled = false;
			
			Button_UpdateInputTemplate.IsEnabled = false;
			Button_UpdateInputTemplate.Source = new BitmapImage(new Uri("/sources/images16x16/heart_16x16_Grey.png", UriKind.Relative));
			
			// Detecting or updating a template needs an input that exists on disk: for kind 1 the
			// file path must be an existing file, and for kind 2 the folder path must be an
			// existing directory. Update also needs a format beyond the empty first item.
			if ((ComboBox_InputKind.SelectedIndex == 1 && System.IO.File.Exists(TextBox_InputFilePath.Text)) ||
			    (ComboBox_InputKind.SelectedIndex == 2 && System.IO.Directory.Exists(TextBox_InputFolderPath.Text)))
			{
				Image_DetectInputTemplate.IsEnabled = true;
				Image_DetectInputTemplate.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#2A7EB8");
				
				Button_UpdateInputTemplate.IsEnabled = ComboBox_InputFormat.SelectedIndex > 0;
				
				if (ComboBox_InputFormat.SelectedIndex > 0)		
					Button_UpdateInputTemplate.Source = new BitmapImage(new Uri("/sources/images16x16/heart_16x16.png", UriKind.Relative));
			}
			
			// Output
			Button_OutputFormat.IsEnabled = ComboBox_OutputFormat.SelectedIndex > 0;
		}
		/// <summary>
		/// Rebuilds the mapping list with the empty entry first, then every project mapping that
		/// links the selected input template to the selected output template.
		/// </summary>
		private void RefreshMapping()
		{
			bIsInternalMappingChanged = true;
			
			ComboBox_Mapping.Items.Clear();
			ComboBox_Mapping.Items.Add(new ComboBoxItem() { Content = "[Miscellaneous_Empty]", Tag = null });
			
			if (MainWindow.MainView.SelectedProject != null)
			{
				foreach (var lMapping in MainWindow.MainView.SelectedProject.Mappings)
				{
					// Because & binds more tightly than &&, this reads as (both template indexes
					// above 0 and at least one input id) && (first input id matches & output id
					// matches). The casts on the right therefore run only when both selections are
					// real templates. For example, with input template A and output template B, a
					// mapping with input ids [A, C] and output id B is listed, and one with input
					// ids [C, A] is not.
					if (ComboBox_OutputTemplate.SelectedIndex > 0 &
					    ComboBox_InputTemplate.SelectedIndex > 0 &
					    lMapping.InputTemplateIds.Count > 0 && lMapping.InputTemplateIds[0] == ((TemplateDefinition_Text_Table)((ComboBoxItem)ComboBox_InputTemplate.SelectedItem).Tag).Id &
					    lMapping.OutputTemplateId == ((TemplateDefinition_Text_Table)((ComboBoxItem)ComboBox_OutputTemplate.SelectedItem).Tag).Id)
					{
						ComboBox_Mapping.Items.Add(new ComboBoxItem() { Content = (lMapping.Name == null ? "" : lMapping.Name), Tag = lMapping });
					}
				}
			}
			
			// The guard flag is still true here, so when the stored MappingId is not in the list
			// the empty entry is shown while MappingId keeps its stored value.
			if (OptionProfile != null)
				ComboBox_Mapping.SelectedItem = ComboBox_Mapping.Items.Cast<ComboBoxItem>().Where(ci => ci.Tag != null && ((TemplateDefinition_DataMapping_Table)ci.Tag).Id == OptionProfile.MappingId).FirstOrDefault();
			
			if (ComboBox_Mapping.SelectedItem == null & ComboBox_Mapping.Items.Count > 0)
				ComboBox_Mapping.SelectedIndex = 0;
			
			bIsInternalMappingChanged = false;
		}
		
		/// <summary>
		/// Greys a format icon while its format combo is on item 0. Each edit image is enabled only
		/// while its combo is beyond the empty entry. Button enabling for the formats happens in
		/// RefreshInputFormatButton.
		/// </summary>
		private void RefreshEnable()
		{
			if (ComboBox_InputFormat.SelectedIndex == 0)
				Button_InputFormat.Source = new BitmapImage(new Uri("/sources/images16x16/settings_16x16_Grey.png", UriKind.Relative));
			else
				Button_InputFormat.Source = new BitmapImage(new Uri("/sources/images16x16/settings_16x16.png", UriKind.Relative));
			
			if (ComboBox_OutputFormat.SelectedIndex == 0)
				Button_OutputFormat.Source = new BitmapImage(new Uri("/sources/images16x16/settings_16x16_Grey.png", UriKind.Relative));
			else
				Button_OutputFormat.Source = new BitmapImage(new Uri("/sources/images16x16/settings_16x16.png", UriKind.Relative));
			
			Image_EditMapping.IsEnabled = ComboBox_Mapping.SelectedIndex > 0;
			Image_EditInputTemplate.IsEnabled = ComboBox_InputTemplate.SelectedIndex > 0;
			Image_EditOutputTemplate.IsEnabled = ComboBox_OutputTemplate.SelectedIndex > 0;
		}
		
		#endregion
		
		#region Configuration
		
		/// <summary>
		/// Sets the whole control and each listed button to the same state. Enabling makes the
		/// format and update buttons clickable whatever the selections are, until
		/// RefreshInputFormatButton runs again.
		/// </summary>
		public void Enable(bool aIsEnabled)
		{
			IsEnabled = aIsEnabled;
			
			Button_InputFilePath.IsEnabled = aIsEnabled;
			Button_InputFolderPath.IsEnabled = aIsEnabled;
			Button_InputFormat.IsEnabled = aIsEnabled;
			Button_InputOpenFileFolder.IsEnabled = aIsEnabled;
			Button_InputOpenFolder.IsEnabled = aIsEnabled;
			
			Button_OutputFileNameFilter.IsEnabled = aIsEnabled;
			Button_OutputFolderPath.IsEnabled = aIsEnabled;
			Button_OutputFormat.IsEnabled = aIsEnabled;
			Button_OutputOpenFolder.IsEnabled = aIsEnabled;
			
			Button_UpdateInputTemplate.IsEnabled = aIsEnabled;
		}

		#endregion

		#region Input and Output Format

		private void Hyperlink_InputFormat_Setup_MouseEnter(object sender, EventArgs e)
		{
			((Hyperlink)sender).TextDecorations = TextDecorations.Underline;
		}
		private void Hyperlink_InputFormat_Setup_MouseLeave(object sender, EventArgs e)
		{
			((Hyperlink)sender).TextDecorations = null;
		}
		
		// Templates
		private void showTemplates_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MainWindow.MainView.ShowPanel("[Panel_Templates]", true, true);
		}
		private void addTemplate_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MainWindow.MainView.ShowPanel("[Panel_TemplateAdd]", true, true);
		}
		/// <summary>
		/// Shows the selected input template in the text-table panel. On the empty entry the panel
		/// gets a null template.
		/// </summary>
		private void showInputTemplate_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ComboBoxItem lItem = (ComboBoxItem)ComboBox_InputTemplate.SelectedItem;
			if (lItem == null) return;
			
			TemplateDefinition_Text_Table lTemplate = (TemplateDefinition_Text_Table)lItem.Tag;
			
			MainWindow.MainView.ShowPanel("CustomPanel_Templates_Text_Table", true, true, lTemplate);
		}
		private void editInputTemplate_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ComboBoxItem lItem = (ComboBoxItem)ComboBox_InputTemplate.SelectedItem;
			if (lItem == null) return;
			
			MainWindow.MainView.ShowPanel("ProjectTemplate_Text_Table_EditPanel", true, true, (TemplateDefinition_Text_Table)lItem.Tag);
		}
		/// <summary>
		/// After confirmation, removes the selected template from the project. Refresh then
		/// rebuilds both lists, and a profile that pointed at the removed template falls back to
		/// the empty entry.
		/// </summary>
		private void deleteInputTemplate_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ComboBoxItem lItem = (ComboBoxItem)ComboBox_InputTemplate.SelectedItem;
			if (lItem == null) return;
			
			if (System.Windows.MessageBox.Show("[Message_TemplateShouldBeDeleted]", "[HeaderInformation_Question]",System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information) != System.Windows.MessageBoxResult.Yes)
				return;

			TemplateDefinition_Text_Table lTemplate = (TemplateDefinition_Text_Table)lItem.Tag;
			
			MainWindow.MainView.SelectedProject.Templates.Remove(lTemplate);
			
			Refresh();
		}
		
		/// <summary>
		/// Stores the chosen input template in the profile and rebuilds the mappings, because the
		/// mappings on offer depend on both templates.
		/// </summary>
		private void ComboBox_InputTemplate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (OptionProfile == null) return;
			
			if (bIsInternalInputTemplateChanged == true) return;
			
			OptionProfile.Input.ValueType = ObjectAttributeValueType.Information;
			
			// Template
			var lItem = (ComboBoxItem)ComboBox_InputTemplate.SelectedItem;
			
			// The empty entry clears the reference's ObjectId; it does not remove the reference.
			if (lItem.Tag == null)
				OptionProfile.Input.Configuration.TemplateDefinitionReference.ObjectId = null;
			else
				OptionProfile.Input.Configuration.TemplateDefinitionReference.ObjectId = ((TemplateDefinition_Text_Table)lItem.Tag).Id;
			
			RefreshEnable();
			RefreshMapping();
		}
		
		private void showOutputTemplate_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ComboBoxItem lItem = (ComboBoxItem)ComboBox_OutputTemplate.SelectedItem;
			if (lItem == null) return;
			
			MainWindow.MainView.ShowPanel("CustomPanel_Templates_Text_Table", true, true, (TemplateDefinition_Text_Table)lItem.Tag);
		}
		private void editOutputTemplate_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ComboBoxItem lItem = (ComboBoxItem)ComboBox_OutputTemplate.SelectedItem;
			if (lItem == null) return;
			
			MainWindow.MainView.ShowPanel("ProjectTemplate_Text_Table_EditPanel", true, true, (TemplateDefinition_Text_Table)lItem.Tag);
		}
		/// <summary>
		/// The same template list feeds both combos, so deleting from the output side also removes
		/// the template from the input list.
		/// </summary>
		private void deleteOutputTemplate_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ComboBoxItem lItem = (ComboBoxItem)ComboBox_OutputTemplate.SelectedItem;
			if (lItem == null) return;
			
			if (System.Windows.MessageBox.Show("[Message_OutputTemplateShouldBeDeleted]", "[HeaderInformation_Question]",System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information) != System.Windows.MessageBoxResult.Yes)
				return;

			TemplateDefinition_Text_Table lTemplate = (TemplateDefinition_Text_Table)lItem.Tag;
			
			MainWindow.MainView.SelectedProject.Templates.Remove(lTemplate);
			
			Refresh();
		}
		
		/// <summary>
		/// Mirrors the input template handler for the output side.
		/// </summary>
		private void ComboBox_OuputTemplate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (OptionProfile == null) return;
			
			if (bIsInternalOutputTemplateChanged == true) return;
			
			OptionProfile.Output.ValueType = ObjectAttributeValueType.Information;
			
			// Template
			var lItem = (ComboBoxItem)ComboBox_OutputTemplate.SelectedItem;
			
			if (lItem.Tag == null)
				OptionProfile.Output.Configuration.TemplateDefinitionReference.ObjectId = null;
			else
				OptionProfile.Output.Configuration.TemplateDefinitionReference.ObjectId = ((TemplateDefinition_Text_Table)lItem.Tag).Id;
			
			RefreshEnable();
			RefreshMapping();
		}
		
		#endregion
		
		#region Input            

		/// <summary>
		/// Lets the user pick the input file and stores it as the input RepositoryFile with an
		/// empty filter.
		/// </summary>
		private void TextBox_InputFilePath_MouseDoubleClick(object sender, System.Windows.RoutedEventArgs e)
		{
			var lDlg = new Microsoft.Win32.OpenFileDialog();
			lDlg.Title = "[Label_SelectInputFile]";
			lDlg.Filter = "[HeaderInformation_TextDocument] (*.txt)|*.txt|[HeaderInformation_PDFDocument] (*.pdf)|*.pdf|[HeaderInformation_ExcelDocument] (*.xlsx)|*.xlsx|[HeaderInformation_ExcelDocument] (*.xls)|*.xls";
			lDlg.FilterIndex = 0;
			
			if (TextBox_InputFilePath.Text != "" && System.IO.File.Exists(TextBox_InputFilePath.Text))
			{
				string lExtension = System.IO.Path.GetExtension(TextBox_InputFilePath.Text);
				
				// OpenFileDialog counts filter entries from 1, in the order of the Filter string.
				// The extension is compared in lowercase: an existing "Sales.XLSX" gives ".xlsx",
				// so filter 3 is preselected and the dialog opens in that file's folder.
				switch (lExtension.ToLower())
				{
					case ".txt":
						lDlg.FilterIndex = 1;
						break;
					case ".pdf":
						lDlg.FilterIndex = 2;
						break;
					case ".xlsx":
						lDlg.FilterIndex = 3;
						break;
					case ".xls":
						lDlg.FilterIndex = 4;
						break;
				}
				
				if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(TextBox_InputFilePath.Text)) == true)
					lDlg.InitialDirectory = System.IO.Path.GetDirectoryName(TextBox_InputFilePath.Text);
			}
			else
			{
				if (System.IO.Directory.Exists(MainWindow.MainView.DirectoryPath + "\\Files") == true)
					lDlg.InitialDirectory = System.IO.Path.GetFullPath(MainWindow.MainView.DirectoryPath + "\\Files");
			}
			
			var lResult = lDlg.ShowDialog();
				
			// GetValueOrDefault() is false both for a null result and for a cancelled dialog, so
			// either leaves the profile unchanged.
			if (lResult.GetValueOrDefault() == false || lResult.HasValue == false)
				return;
			
			string lFilePath = lDlg.FileName;

			// Update
			RepositoryFile lFile = null;
					
			string lRepositoryFileXml = OptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
			
			lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);
			
			if (lFile == null) lFile = new RepositoryFile();
			
			lFile.Path = lFilePath;
			lFile.Filter = "";

			// The file-path guard is normally false here, so setting Text also runs
			// TextBox_InputFilePath_TextChanged, which stores the same path.
			TextBox_InputFilePath.Text = lFilePath;
			
			OptionProfile.Input.SetValue(lFile.ToXml());

			RefreshInputFormatButton();
		}
		/// <summary>
		/// Runs on every edit of the box. The stored input path follows the text as typed, whether
		/// or not the file exists.
		/// </summary>
		private void TextBox_InputFilePath_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			if (bIsInternalFilePathChanged == true) return;
			
			// Update
			RepositoryFile lFile = null;
					
			string lRepositoryFileXml = OptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
			
			lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);
			
			if (lFile == null) lFile = new RepositoryFile();
			
			// A single file has no filter, so any stored filter is cleared.
			lFile.Path = TextBox_InputFilePath.Text;
			lFile.Filter = "";
			
			OptionProfile.Input.SetValue(lFile.ToXml());
			
			RefreshInputFormatButton();
		}
		
		/// <summary>
		/// Opens the folder that holds the input file. A missing file leaves lFolderPath empty and
		/// shows a message instead.
		/// </summary>
		private void InputFilePathOpenButton_Click(object sender, System.EventArgs e)
		{
			string lFolderPath = "";
			
			string lFilePath = TextBox_InputFilePath.Text;
			
			if (System.IO.File.Exists(lFilePath) == true)
				lFolderPath = System.IO.Path.GetDirectoryName(lFilePath);
			
			if (lFolderPath == "" || System.IO.Directory.Exists(lFolderPath) == false)
			{
				System.Windows.MessageBox.Show("[Message_NoFilePresentForFolderOpen]", "[HeaderInformation_Information]", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
			
				return;
			}
			
			// A folder path passed to Process.Start with shell execute opens in the shell's file
			// browser.
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(lFolderPath) { UseShellExecute = true });
		}
		
		/// <summary>
		/// Opens the input folder only when the box holds an existing directory.
		/// </summary>
		private void InputFolderPathOpenButton_Click(object sender, System.EventArgs e)
		{
			string lFolderPath = "";
			
			bool lFolderPathIsEmpty = TextBox_InputFolderPath.Text == "";
			bool lFolderPathDoesNotExist = System.IO.Directory.Exists(TextBox_InputFolderPath.Text) == false;
			
			if ((lFolderPathIsEmpty == true) || (lFolderPathDoesNotExist == true))
			{
					System.Windows.MessageBox.Show("[Message_NoFilePresentForFolderOpen]", "[HeaderInformation_Information]", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
				
					return;
			}
			else
			{
				lFolderPath = TextBox_InputFolderPath.Text;
			}
			
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(lFolderPath) { UseShellExecute = true });
		}
		
		/// <summary>
		/// Detects the input format from the actual input file, copies the result into the profile,
		/// then offers the format editor.
		/// </summary>
		private void Hyperlink_DetectInputTemplate_Click(object sender, System.EventArgs e)
		{
			string lRepositoryFileXml = OptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
			RepositoryFile lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);

			if (lFile == null) lFile = new RepositoryFile();
			
			// The stored reference, whether a file or a folder, is reduced to one RepositoryFile,
			// and detection runs on that file.
			lFile = lFile.GetFirstRepositoryFile();

			TaskLog lLog = new TaskLog();
			
			var lDbConnectionManager = new alrorio.database.DbConnectionManager();

			// Detection fills lFile.Configuration. The three values copied below come from it, not
			// from the profile.
			TableDocumentHandler.DetectSettingsDefinition_TextTable(lFile, lDbConnectionManager, ref lLog);
			
			// The detected settings are also saved as XML in the reference's DataString. A
			// detection that found no settings stores "".
			OptionProfile.Input.Configuration.InformationBusinessEntityId = lFile.Configuration.InformationBusinessEntityId;
			OptionProfile.Input.Configuration.InformationFormatId = lFile.Configuration.InformationFormatId;
			OptionProfile.Input.Configuration.SettingsDefinitionObject = lFile.Configuration.SettingsDefinitionObject;
			
			if (OptionProfile.Input.Configuration.SettingsDefinitionReference == null)
				OptionProfile.Input.Configuration.SettingsDefinitionReference = new InformationReference();
				
			OptionProfile.Input.Configuration.SettingsDefinitionReference.DataSourceKind = draretra.data.DataSourceKind.DocumentFile;
			OptionProfile.Input.Configuration.SettingsDefinitionReference.DataString = lFile.Configuration.SettingsDefinitionObject == null ? "" : lFile.Configuration.SettingsDefinitionObject.ToXml();
			
			// Refresh must come before Button_InputFormat_Click, because that method reads the
			// format from ComboBox_InputFormat, which shows the detected format only after the
			// refresh.
			Refresh();
			
			if (lFile.Configuration.SettingsDefinitionObject != null && lFile.Configuration.SettingsDefinitionObject.CheckValidity().HasTaskErrorsOrExceptions() == false)
				Button_InputFormat_Click(null, null);
			else
				System.Windows.MessageBox.Show("[Message_NoRecognizableFileFormat]", "[HeaderInformation_Information]", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
		}
		
		/// <summary>
		/// Rebuilds the selected input template's fields from the header of the actual input file,
		/// after checking that the file can be read with the current settings.
		/// </summary>
		private void Button_UpdateInputTemplate_Click(object sender, System.EventArgs e)
		{
			if (System.Windows.MessageBox.Show("[Message_TheDocumentSettingsShouldBeUsedAsTheBasisOfTheInputTemplate]", "[HeaderInformation_Question]",System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
				return;
			
			string lRepositoryFileXml = OptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
			RepositoryFile lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);

			if (lFile == null) lFile = new RepositoryFile();
			
			lFile = lFile.GetFirstRepositoryFile();

			TaskLog lLog = new TaskLog();
						
			// Load File
			if (lFile == null || lFile.IsExisting() == false)
			{
				// Reached when the stored reference gives no file, or when that file is not on
				// disk.
				lLog.AddTaskError("[Message_NoReadableFileDefinition]", draretra.system.tracking.TaskResult.TaskResultCriticality.Alert, "", "");
	
				MainWindow.MainView.ShowMessageBox(lLog);
				return;
			}
			
			// The file is checked with the profile's own input configuration, so
			// lFile.Configuration and OptionProfile.Input.Configuration are the same object from
			// here on.
			lFile.Configuration = OptionProfile.Input.Configuration;
			lLog.AddTaskResults(lFile.Check());
			
			// When the check fails, the log is shown and the settings editor for the current
			// settings type opens so the user can correct them; the template is left unchanged,
			// and the user must run the update again.
			if (lLog.HasTaskErrorsOrExceptions() == true)
			{
				MainWindow.MainView.ShowMessageBox(lLog);
				
				// Edit
				var lSetting = OptionProfile.Input.Configuration.SettingsDefinitionObject;
				
				if (lSetting is SettingsDefinition_File_Excel)
					new Window_SettingsDefinitionEditor_Excel(MainWindow.MainView, (SettingsDefinition_File_Excel)lSetting, lFile).ShowDialog();
				else if (lSetting is SettingsDefinition_File_PlainTextDelimited)
					new Window_SettingsDefinitionEditor_PlainTextDelimited(MainWindow.MainView, (SettingsDefinition_File_PlainTextDelimited)lSetting).ShowDialog();
				
				OptionProfile.Input.Configuration.SettingsDefinitionObject = lSetting;
				
				if (OptionProfile.Input.Configuration.SettingsDefinitionReference == null)
					OptionProfile.Input.Configuration.SettingsDefinitionReference = new InformationReference();
					
				OptionProfile.Input.Configuration.SettingsDefinitionReference.DataSourceKind = draretra.data.DataSourceKind.DocumentFile;
				// Because of the assignment above, this serializes the profile's current input
				// settings.
				OptionProfile.Input.Configuration.SettingsDefinitionReference.DataString = lFile.Configuration.SettingsDefinitionObject == null ? "" : lFile.Configuration.SettingsDefinitionObject.ToXml();
				
				return;
			}
			
			// Get the fields
			var lDbConnectionManager = new alrorio.database.DbConnectionManager();
			
			// Field names are read only after the check has passed. A failure here shows a message
			// and leaves the template as it was.
			List<string> lFieldNames = TableDocumentHandler.GetFieldNames(lFile, lDbConnectionManager, ref lLog);
			
			if (lLog.HasTaskErrorsOrExceptions() == true)
			{
				System.Windows.MessageBox.Show("[Message_ReadingTheFieldNamesFails]", "[HeaderInformation_Information]", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
				
				return;
			}
			
			// Update Template
			var lTemplate = (TemplateDefinition_Text_Table)((ComboBoxItem)ComboBox_InputTemplate.SelectedItem).Tag;
				
			// The empty entry has a null Tag, so nothing is rebuilt when no template is selected.
			if (lTemplate != null)
			{
				// The field list is replaced, not merged. Names ["Id", "Name"] give two
				// BooleanOrString fields with Index 1 and 2. A null list leaves the template with
				// no fields.
				lTemplate.DataFields = new List<ObjectAttribute>();
				
				if (lFieldNames != null)
				{
					int lIndex = 1;
					
					foreach (var lName in lFieldNames)
					{
						var lField = new ObjectAttribute(lName, ObjectAttributeValueType.BooleanOrString);
						lField.Index = lIndex;
						
						lTemplate.DataFields.Add(lField);
						
						lIndex++;
					}
				}
				
				MainWindow.MainView.ShowPanel("CustomPanel_Templates_Text_Table", true, true, lTemplate);
			}
		}
		
		/// <summary>
		/// Opens the settings editor for the selected input format and then saves the settings as
		/// XML in the reference. The tag is compared with exact case, unlike the lowercase matching
		/// in Initialize and Refresh.
		/// </summary>
		private void Button_InputFormat_Click(object sender, System.EventArgs e)
		{
			if (((ComboBoxItem)ComboBox_InputFormat.SelectedItem).Tag == null)
				return;
			
			OptionProfile.Input.ValueType = ObjectAttributeValueType.Information;
			
			draretra.data.settings.SettingsDefinition lSetting = null;
				
			// Get Settings
			if (((ComboBoxItem)ComboBox_InputFormat.SelectedItem).Tag.ToString() == "document_txt_table")
			{
				// A missing settings object is created and stored in the profile before the editor
				// opens, so the editor always has an object to change.
				lSetting = (SettingsDefinition_File_PlainTextDelimited)OptionProfile.Input.Configuration.SettingsDefinitionObject;
				
				if (lSetting == null)
					OptionProfile.Input.Configuration.SettingsDefinitionObject = lSetting = new SettingsDefinition_File_PlainTextDelimited();

				var lPanel = new SettingsDefinitionEditors.Window_SettingsDefinitionEditor_PlainTextDelimited(MainWindow.MainView, (SettingsDefinition_File_PlainTextDelimited)lSetting);
				lPanel.ShowDialog();
			}
			// The Excel editor also gets the first input file, with the profile's configuration,
			// or null when no file is stored.
			if (((ComboBoxItem)ComboBox_InputFormat.SelectedItem).Tag.ToString() == "document_csv_table")
			{
				lSetting = (SettingsDefinition_File_Excel)OptionProfile.Input.Configuration.SettingsDefinitionObject;

				if (lSetting == null)
					OptionProfile.Input.Configuration.SettingsDefinitionObject = lSetting = new SettingsDefinition_File_Excel();

				string lRepositoryFileXml = OptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
				RepositoryFile lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);
				
				if (lFile != null)
				{
					lFile = lFile.GetFirstRepositoryFile();
					lFile.Configuration = OptionProfile.Input.Configuration;
				}
				
				var lPanel = new SettingsDefinitionEditors.Window_SettingsDefinitionEditor_Excel(MainWindow.MainView, (SettingsDefinition_File_Excel)lSetting, lFile);
				lPanel.ShowDialog();
			}
			
			// Set
			if (OptionProfile.Input.Configuration.SettingsDefinitionReference == null)
				OptionProfile.Input.Configuration.SettingsDefinitionReference = new InformationReference();
				
			// Runs after the editor closes, so the DataString holds the settings as edited. A tag
			// that matches neither format leaves lSetting null and stores "".
			OptionProfile.Input.Configuration.SettingsDefinitionReference.DataSourceKind = draretra.data.DataSourceKind.DocumentFile;
			OptionProfile.Input.Configuration.SettingsDefinitionReference.DataString = lSetting == null ? "" : lSetting.ToXml();
		}
		/// <summary>
		/// Same flow as Button_InputFormat_Click for the output format and its settings.
		/// </summary>
		private void Button_OutputFormat_Click(object sender, System.EventArgs e)
		{
			if (((ComboBoxItem)ComboBox_OutputFormat.SelectedItem).Tag == null)
				return;
			
			OptionProfile.Output.ValueType = ObjectAttributeValueType.Information;
			
			draretra.data.settings.SettingsDefinition lSetting = null;
				
			// Get Settings
			if (((ComboBoxItem)ComboBox_OutputFormat.SelectedItem).Tag.ToString() == "document_txt_table")
			{
				lSetting = (SettingsDefinition_File_PlainTextDelimited)OptionProfile.Output.Configuration.SettingsDefinitionObject;
				
				if (lSetting == null)
					OptionProfile.Output.Configuration.SettingsDefinitionObject = lSetting = new SettingsDefinition_File_PlainTextDelimited();

				var lPanel = new SettingsDefinitionEditors.Window_SettingsDefinitionEditor_PlainTextDelimited(MainWindow.MainView, (SettingsDefinition_File_PlainTextDelimited)lSetting);
				lPanel.ShowDialog();
			}
			if (((ComboBoxItem)ComboBox_OutputFormat.SelectedItem).Tag.ToString() == "document_csv_table")
			{
				lSetting = (SettingsDefinition_File_Excel)OptionProfile.Output.Configuration.SettingsDefinitionObject;
				
				if (lSetting == null)
					OptionProfile.Output.Configuration.SettingsDefinitionObject = lSetting = new SettingsDefinition_File_Excel();

				string lRepositoryFileXml = OptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
				RepositoryFile lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);
				
				var lPanel = new SettingsDefinitionEditors.Window_SettingsDefinitionEditor_Excel(MainWindow.MainView, (SettingsDefinition_File_Excel)lSetting, lFile);
				lPanel.ShowDialog();
			}
			
			// Set
			if (OptionProfile.Output.Configuration.SettingsDefinitionReference == null)
				OptionProfile.Output.Configuration.SettingsDefinitionReference = new InformationReference();
				
			OptionProfile.Output.Configuration.SettingsDefinitionReference.DataSourceKind = draretra.data.DataSourceKind.DocumentFile;
			OptionProfile.Output.Configuration.SettingsDefinitionReference.DataString = lSetting == null ? "" : lSetting.ToXml();
		}
		
		#endregion
		
		#region Mapping
		
		private void Ellipse_Mapping_Show_MouseDown(object sender, System.Windows.RoutedEventArgs e)
		{
			ComboBoxItem lItem = (ComboBoxItem)ComboBox_Mapping.SelectedItem;
			if (lItem == null) return;
			
			MainWindow.MainView.ShowPanel("CustomPanel_Mapping", true, true, (TemplateDefinition_DataMapping_Table)lItem.Tag);
		}
		/// <summary>
		/// After confirmation, removes the selected mapping from the project, then Refresh rebuilds
		/// the list.
		/// </summary>
		private void Ellipse_Mapping_Delete_MouseDown(object sender, System.Windows.RoutedEventArgs e)
		{
			ComboBoxItem lItem = (ComboBoxItem)ComboBox_Mapping.SelectedItem;
			if (lItem == null) return;
			
			if (System.Windows.MessageBox.Show("[Message_MappingShouldBeDeleted]", "[HeaderInformation_Question]",System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information) != System.Windows.MessageBoxResult.Yes)
				return;

			TemplateDefinition_DataMapping_Table lMapping = (TemplateDefinition_DataMapping_Table)lItem.Tag;
			
			MainWindow.MainView.SelectedProject.Mappings.Remove(lMapping);
			
			Refresh();
		}
		
		private void Ellipse_MappingDefinition_Add_MouseDown(object sender, System.Windows.RoutedEventArgs e)
		{
			MainWindow.MainView.ShowPanel("TemplatePanels_DataMapping_Table_EditPanel", true, true);
		}
		
		/// <summary>
		/// The empty entry stores an empty MappingId, not null.
		/// </summary>
		private void ComboBox_Mapping_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (bIsInternalMappingChanged == true)
				return;

			ComboBoxItem lItem = (ComboBoxItem)ComboBox_Mapping.SelectedItem;
			
			if (lItem.Tag != null)
			{
				OptionProfile.MappingId = ((TemplateDefinition_DataMapping_Table)lItem.Tag).Id;
			}
			else
			{
				OptionProfile.MappingId = "";
			}
			
			RefreshEnable();
		}
		
		private void ShowMappings_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MainWindow.MainView.ShowPanel("[Panel_Mappings]", true, true);
		}
		
		#endregion
		
		#region Output
		
		/// <summary>
		/// Handles the input-kind combo. When the user changes it, the carrier is set from the
		/// item's tag and the box of the new kind is cleared; the cleared text runs its TextChanged
		/// handler, which stores an empty path.
		/// </summary>
		private void ComboBox_InputOutputTemplateType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (bIsInternalKindChanged == false)
			{
				OptionProfile.Input.ValueType = ObjectAttributeValueType.Information;
				
				var lItem = (ComboBoxItem)ComboBox_InputKind.SelectedItem;
				
				// Tags "file" and "folder" pick those carriers. Any other tag sets None, which
				// RefreshInputKind shows as no path row.
				switch (lItem.Tag.ToString().ToLower())
				{
					case "file":
						
						OptionProfile.Input.InformationCarrier = InformationCarrier.File;
						
						TextBox_InputFilePath.Text = "";
						
						break;
					case "folder":
						
						OptionProfile.Input.InformationCarrier = InformationCarrier.Folder;
						
						TextBox_InputFolderPath.Text = "";
						TextBox_InputFolderFilter.Text = "";
						break;
					default:
						
						OptionProfile.Input.InformationCarrier = InformationCarrier.None;
						
						break;
				}
			}
			
			// These run whatever the guard flag is, so the visible row and buttons also follow the
			// selections Refresh makes.
			RefreshInputKind();
			RefreshInputFormatButton();
		}
		/// <summary>
		/// Lets the user pick the input folder. An empty filter box becomes "*.*" both in the box
		/// and in the stored value.
		/// </summary>
		private void TextBox_InputFolderPath_MouseDoubleClick(object sender, System.Windows.RoutedEventArgs e)
		{
			var lDlg = new System.Windows.Forms.FolderBrowserDialog();
			
			if (TextBox_InputFolderPath.Text != "" && System.IO.Directory.Exists(TextBox_InputFolderPath.Text))
				lDlg.SelectedPath = TextBox_InputFolderPath.Text;
			else
			{
				if (System.IO.Directory.Exists(MainWindow.MainView.DirectoryPath + "\\Files") == true)
					lDlg.SelectedPath = System.IO.Path.GetFullPath(MainWindow.MainView.DirectoryPath + "\\Files");
			}
			
			if (lDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;
			
			// Both folder flags are set so that the text written into the filter and path boxes
			// does not run their TextChanged handlers; the value is stored once, below.
			string lFolderPath = lDlg.SelectedPath;
			
			// Update
			bIsInternalFolderPathChanged = true;
			bIsInternalFolderFilterChanged = true;
			RepositoryFile lFile = null;
					
			string lRepositoryFileXml = OptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
			
			lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);
			
			if (lFile == null) lFile = new RepositoryFile();
			
			if (TextBox_InputFolderFilter.Text == "") TextBox_InputFolderFilter.Text = lFile.Filter = "*.*"; else lFile.Filter = TextBox_InputFolderFilter.Text;
			
			lFile.Path = lFolderPath;
			
			TextBox_InputFolderPath.Text = lFolderPath;
			
			bIsInternalFolderPathChanged = false;
			bIsInternalFolderFilterChanged = false;
			
			// Stored only after the flags are cleared; the text boxes already show the same
			// values.
			OptionProfile.Input.SetValue(lFile.ToXml());

			RefreshInputFormatButton();
		}
		/// <summary>
		/// Stores the typed folder path together with the current filter box text.
		/// </summary>
		private void TextBox_InputFolderPath_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			if (bIsInternalFolderPathChanged == true)
				return;
			
			// Update
			bIsInternalFolderFilterChanged = true;
			RepositoryFile lFile = null;
					
			string lRepositoryFileXml = OptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
			
			lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);

			if (lFile == null) lFile = new RepositoryFile();
			
			// An empty filter box stores "*.*" but leaves the box empty.
			if (TextBox_InputFolderFilter.Text == "") lFile.Filter = "*.*"; else lFile.Filter = TextBox_InputFolderFilter.Text;
			
			lFile.Path = TextBox_InputFolderPath.Text;
			
			bIsInternalFolderFilterChanged = false;
			
			OptionProfile.Input.SetValue(lFile.ToXml());
		}
		/// <summary>
		/// Stores the typed filter together with the current folder box path. An empty box stores
		/// "*.*".
		/// </summary>
		private void TextBox_InputFolderFilter_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			if (bIsInternalFolderFilterChanged == true)
				return;
			
			
			// Update
			RepositoryFile lFile = null;
					
			string lRepositoryFileXml = OptionProfile.Input.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
			
			lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);

			if (lFile == null) lFile = new RepositoryFile();
			
			if (TextBox_InputFolderFilter.Text == "") lFile.Filter = "*.*"; else lFile.Filter = TextBox_InputFolderFilter.Text;
			
			lFile.Path = TextBox_InputFolderPath.Text;
			
			OptionProfile.Input.SetValue(lFile.ToXml());
		}
		/// <summary>
		/// Opens the output folder in the shell when it exists.
		/// </summary>
		private void ShowFolderPath_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string lFolderPath = TextBox_OutputFolderPath.Text;
			
			bool lFolderPathDoesNotExist = System.IO.Directory.Exists(lFolderPath) == false;
			
			if (lFolderPathDoesNotExist == true)
			{
				System.Windows.MessageBox.Show("[Message_NoFolderPresentForFolderOpen]", "[HeaderInformation_Information]", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
				
				return;
			}
			
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(lFolderPath) { UseShellExecute = true });
		}
		
		/// <summary>
		/// Sets the output format from the item's tag and replaces the settings object with a new
		/// default one, so any earlier output settings are dropped. The reference's DataString is
		/// not changed here.
		/// </summary>
		private void ComboBox_OutputFormat_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (bIsInternalOutputFormatChanged == true)
				return;
			
			OptionProfile.Output.ValueType = ObjectAttributeValueType.Information;

			var lItem = (ComboBoxItem)ComboBox_OutputFormat.SelectedItem;
			
			// Style 
			OptionProfile.Output.Configuration.InformationBusinessEntityId = "document_dataset";
			
			// The tag becomes the format id as it is, so the item's tag must be the exact id later
			// matched by Refresh and Initialize.
			OptionProfile.Output.Configuration.InformationFormatId = lItem.Tag.ToString();
			
			if (OptionProfile.Output.Configuration.InformationFormatId.ToLower() == "document_txt_table".ToLower())
				OptionProfile.Output.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_PlainTextDelimited();
			else if (OptionProfile.Output.Configuration.InformationFormatId.ToLower() == "document_csv_table".ToLower())
				OptionProfile.Output.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_Excel();
			
			RefreshInputFormatButton();
			RefreshEnable();
		}
		/// <summary>
		/// Input counterpart of the output format handler: it resets the business entity, the
		/// format id and the settings object.
		/// </summary>
		private void ComboBox_InputFormat_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (bIsInternalInputFormatChanged == true)
				return;

			OptionProfile.Input.ValueType = ObjectAttributeValueType.Information;
			
			// Style
			var lItem = (ComboBoxItem)ComboBox_InputFormat.SelectedItem;
			
			OptionProfile.Input.Configuration.InformationBusinessEntityId = "document_dataset";
			
			OptionProfile.Input.Configuration.InformationFormatId = lItem.Tag.ToString();
			
			if (OptionProfile.Input.Configuration.InformationFormatId.ToLower() == "document_txt_table".ToLower())
				OptionProfile.Input.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_PlainTextDelimited();
			else if (OptionProfile.Input.Configuration.InformationFormatId.ToLower() == "document_csv_table".ToLower())
				OptionProfile.Input.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_Excel();
			
			RefreshInputFormatButton();
			RefreshEnable();
		}
		/// <summary>
		/// Lets the user pick the output folder and stores it, keeping the stored filter.
		/// </summary>
		private void TextBox_OutputFolderPath_MouseDoubleClick(object sender, System.Windows.RoutedEventArgs e)
		{
			var lDlg = new System.Windows.Forms.FolderBrowserDialog();
			
			if (TextBox_OutputFolderPath.Text != "" && System.IO.Directory.Exists(TextBox_OutputFolderPath.Text))
				lDlg.SelectedPath = TextBox_OutputFolderPath.Text;
			else
			{
				if (System.IO.Directory.Exists(MainWindow.MainView.DirectoryPath + "\\Files") == true)
					lDlg.SelectedPath = System.IO.Path.GetFullPath(MainWindow.MainView.DirectoryPath + "\\Files");
			}
			
			if (lDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;
			
			string lFolderPath = lDlg.SelectedPath;
			
			// Update
			RepositoryFile lFile = null;
					
			string lRepositoryFileXml = OptionProfile.Output.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
			
			lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);
			
			if (lFile == null) lFile = new RepositoryFile();
			
			// An empty stored filter becomes "*.*"; otherwise the stored filter is kept.
			if (string.IsNullOrEmpty(lFile.Filter) == true) lFile.Filter = "*.*";
			
			// A stored filter that is empty or null becomes "*.*". For example, stored "" with a
			// picked folder is saved as that folder with "*.*".
			lFile.Path = lFolderPath;
			
			// RefreshOutputFolder then shows the stored value, with its filter tokens shown as
			// text.
			OptionProfile.Output.SetValue(lFile.ToXml());
			
			// Refresh
			RefreshOutputFolder();
		}
		/// <summary>
		/// Stores the typed output folder path and keeps the stored filter, with "*.*" when it is
		/// empty.
		/// </summary>
		private void TextBox_OutputFolderPath_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			if (bIsInternalOutputFolderPathChanged == true)
				return;
			
			// Update
			RepositoryFile lFile = null;
					
			string lRepositoryFileXml = OptionProfile.Output.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
			
			lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);
			
			if (lFile == null) lFile = new RepositoryFile();
			
			if (string.IsNullOrEmpty(lFile.Filter)) lFile.Filter = "*.*";
			
			lFile.Path = TextBox_OutputFolderPath.Text;
			
			OptionProfile.Output.SetValue(lFile.ToXml());
		}
		/// <summary>
		/// Stores the typed filter text as it is, with "*.*" for an empty box. The path is taken
		/// from the folder box.
		/// </summary>
		private void TextBox_OutputFolderFilter_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			if (bIsInternalOutputFolderFilterChanged == true)
				return;
			
			// Update
			RepositoryFile lFile = null;
					
			string lRepositoryFileXml = OptionProfile.Output.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);
			
			lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);
			
			if (lFile == null) lFile = new RepositoryFile();
			
			if (TextBox_OutputFolderFilter.Text == "") lFile.Filter = "*.*"; else lFile.Filter = TextBox_OutputFolderFilter.Text;
			
			lFile.Path = TextBox_OutputFolderPath.Text;
			
			OptionProfile.Output.SetValue(lFile.ToXml());
		}

		/// <summary>
		/// Starts the extraction in the panel found under that name. The cast requires that panel
		/// to be a CustomPanel_ExtractFiles.
		/// </summary>
		private void RunExport_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			var lPanel = (CustomPanel_ExtractFiles)MainWindow.MainView.GetPanel("CustomPanel_ExtractFiles");
				
			lPanel.ExecuteNow();
		}
		
		private void ShowExtractPanel_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MainWindow.MainView.ShowPanel("[Panel_Extract]", true, false);
		}
		
		#endregion
		
		#region Input and Output File Name Filter
		
		/// <summary>
		/// Edits the output file-name filter in a dialog that starts from the stored filter.
		/// </summary>
		private void Button_UpdateOutputFileNameFilter_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			RepositoryFile lFile = null;

			string lRepositoryFileXml = OptionProfile.Output.GetStringValue(draretra.system.script.DataExpressionKind.InformationValue, null, null);

			lFile = RepositoryFile.LoadFromXmlString(lRepositoryFileXml);

			if (lFile == null) lFile = new RepositoryFile();
			
			var lPanel = new Window_FileNameFilter(MainWindow, lFile.Filter);
			lPanel.ShowDialog();
			
			// The Filter value the dialog holds when it closes is stored; the dialog's result is
			// not checked.
			lFile.Filter = lPanel.Filter;
			
			// Update
			OptionProfile.Output.SetValue(lFile.ToXml());
			
			RefreshOutputFolder();
		}
		
		#endregion
		
		#region Drag
		
		/// <summary>
		/// A single dropped file or folder, after confirmation, becomes the input file or folder.
		/// Other drops are ignored.
		/// </summary>
		private void Panel_DropWithSingleFilePath(object sender, System.Windows.DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
			{
				e.Effects = System.Windows.DragDropEffects.None;
				return;
			}
				
			string[] lSourcePaths = (string[])e.Data.GetData(System.Windows.DataFormats.FileDrop);
			
			// Only a drop of exactly one item is handled; two or more items show no question.
			if (lSourcePaths.Length == 1)
			{
				string lMessage = "[Message_ShouldTheDroppedFileBeAssignedAsAnInputFile]";
				
				bool lIsDirectory = false;    
				string lPath = lSourcePaths[0];
				lIsDirectory = System.IO.Directory.Exists(lPath);
				
				if (lIsDirectory == true) lMessage = "[Message_ShouldTheDroppedFolderBeAssignedAsAnInputFolder]";
				
				if (System.Windows.MessageBox.Show(lMessage, "[HeaderInformation_Question]", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information) == System.Windows.MessageBoxResult.Yes)
				{
					// The kind is selected first, which clears that kind's box through the kind
					// handler; setting the path afterwards runs the TextChanged handler, which
					// stores it.
					if (lIsDirectory == true)
					{
						ComboBox_InputKind.SelectedIndex = 2;
						TextBox_InputFolderPath.Text = lPath;
					}
					else
					{
						ComboBox_InputKind.SelectedIndex = 1;
						TextBox_InputFilePath.Text = lPath;
					}
				}
			}
            
			// Reached in every case, so the drop is never reported as copied or moved.
			e.Effects = System.Windows.DragDropEffects.None;
		}
		
		/// <summary>
		/// Sets the output folder from a dropped item. A dropped file gives its containing folder.
		/// </summary>
		private void Panel_DropWithSingleFolderPath(object sender, System.Windows.DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
			{
				e.Effects = System.Windows.DragDropEffects.None;
				return;
			}
				
			string[] lSourcePaths = (string[])e.Data.GetData(System.Windows.DataFormats.FileDrop);
			
			if (lSourcePaths.Length == 1)
			{
				string lMessage = "[Message_ShouldTheDroppedFolderBeAssignedAsAnOutputFolder]";
				
				bool lIsDirectory = false;    
				string lPath = lSourcePaths[0];
				lIsDirectory = System.IO.Directory.Exists(lPath);
				
				if (lIsDirectory == false)
					lPath = System.IO.Path.GetDirectoryName(lPath);
				
				if (System.Windows.MessageBox.Show(lMessage, "[HeaderInformation_Question]", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information) == System.Windows.MessageBoxResult.Yes)
				{
					// Setting the text runs TextBox_OutputFolderPath_TextChanged, which stores the
					// folder in Output.
					TextBox_OutputFolderPath.Text = lPath;
				}
			}
            
			e.Effects = System.Windows.DragDropEffects.None;
		}
		
		#endregion
			
		#endregion
		
		/// <summary>
		/// Runs after the form box changes a profile attribute. The selected project is marked as
		/// updated, then the controls are refreshed.
		/// </summary>
		private void formBox_OptionProfile_OnAttributeUpdated(sol_bizLibFormsGrids_blb.classes.forms.DataFormAttribute aAttribute, TaskLog aLog)
		{
			var lProject = MainWindow.MainView.SelectedProject;
		    lProject.DeclareUpdate();

			Refresh();
		}
	}
}
