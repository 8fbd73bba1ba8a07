using System;
using System.Linq;
using System.Text;
using System.Windows;
using draretra.system.tracking;
using ecm_standard_blb.classes.settings;

namespace ext_docBird_wdl.view.SettingsDefinitionEditors
{
	/// <summary>
	/// Interaction logic for Window_SettingsDefinitionEditor_PlainTextDelimited.xaml: edits the
	/// settings of a delimited text file in place; only a valid OK changes them.
	/// </summary>
	public partial class Window_SettingsDefinitionEditor_PlainTextDelimited : Window
	{
		#region --- Fields ---
		
		// A tab cannot be typed in the box, so it is shown as this placeholder.
		private const string TAB_PLACEHOLDER = "{Tab}";
		
		private SettingsDefinition_File_PlainTextDelimited mySettingsDefinition;
		
		#endregion
		
		#region --- Constructors ---
		
		/// <summary>
		/// Creates the editor of the given settings, owned by the window of the main view.
		/// </summary>
		public Window_SettingsDefinitionEditor_PlainTextDelimited(MainView aMainView, SettingsDefinition_File_PlainTextDelimited aSettingsDefinition)
		{
			InitializeComponent();
			
			if (aMainView != null)
				Owner = Window.GetWindow(aMainView);
			
			mySettingsDefinition = aSettingsDefinition;
			
			Initialize();
		}
		
		#endregion
		
		#region --- Methods ---
		
		// Offers the usual delimiters, qualifiers and the encodings of the runtime, and shows the
		// current values (which may be any other text).
		private void Initialize()
		{
			foreach (string tDelimiter in new[] { ";", ",", TAB_PLACEHOLDER, "|" })
				ComboBox_Delimiter.Items.Add(tDelimiter);
			
			foreach (string tQualifier in new[] { "\"", "'" })
				ComboBox_TextQualifier.Items.Add(tQualifier);
			
			foreach (string tEncodingName in Encoding.GetEncodings().Select(e => e.Name).OrderBy(n => n))
				ComboBox_EncodingName.Items.Add(tEncodingName);
			
			ComboBox_Delimiter.Text = (mySettingsDefinition.Delimiter ?? "").Replace("\t", TAB_PLACEHOLDER);
			ComboBox_TextQualifier.Text = mySettingsDefinition.TextQualifier ?? "";
			ComboBox_EncodingName.Text = mySettingsDefinition.EncodingName ?? "";
			CheckBox_HasHeaderLine.IsChecked = mySettingsDefinition.HasHeaderLine;
			
			ComboBox_Delimiter.Focus();
		}
		
		#endregion
		
		#region --- Events ---
		
		private void Button_OK_Click(object sender, RoutedEventArgs e)
		{
			// The values are checked on a copy, so the settings passed in change only when valid.
			var lSettingsDefinition = new SettingsDefinition_File_PlainTextDelimited();
			lSettingsDefinition.Delimiter = ComboBox_Delimiter.Text.Replace(TAB_PLACEHOLDER, "\t");
			lSettingsDefinition.TextQualifier = ComboBox_TextQualifier.Text;
			lSettingsDefinition.EncodingName = ComboBox_EncodingName.Text.Trim();
			lSettingsDefinition.HasHeaderLine = CheckBox_HasHeaderLine.IsChecked == true;
			
			TaskLog lTaskLog = lSettingsDefinition.CheckValidity();
			
			if (lTaskLog.HasTaskErrorsOrExceptions() == true)
			{
				string lText = string.Join(Environment.NewLine, lTaskLog.TaskErrors.Concat(lTaskLog.TaskExceptions)
					.Select(r => r.Title.GetLabel() + (string.IsNullOrEmpty(r.Message) ? "" : " (" + r.Message + ")")));
				
				MessageBox.Show(this, lText, "[HeaderInformation_Information]", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return;
			}
			
			mySettingsDefinition.Delimiter = lSettingsDefinition.Delimiter;
			mySettingsDefinition.TextQualifier = lSettingsDefinition.TextQualifier;
			mySettingsDefinition.EncodingName = lSettingsDefinition.EncodingName;
			mySettingsDefinition.HasHeaderLine = lSettingsDefinition.HasHeaderLine;
			
			DialogResult = true;
		}
		
		private void Button_Cancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}
		
		#endregion
	}
}
