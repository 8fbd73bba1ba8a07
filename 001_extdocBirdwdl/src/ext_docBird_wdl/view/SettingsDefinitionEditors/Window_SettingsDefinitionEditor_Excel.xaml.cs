using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using ClosedXML.Excel;
using draretra.data.repository;
using draretra.system.tracking;
using ecm_standard_blb.classes.settings;

namespace ext_docBird_wdl.view.SettingsDefinitionEditors
{
	/// <summary>
	/// Interaction logic for Window_SettingsDefinitionEditor_Excel.xaml: edits the settings of an
	/// Excel table in place, offering the sheets of a sample workbook; only a valid OK changes them.
	/// </summary>
	public partial class Window_SettingsDefinitionEditor_Excel : Window
	{
		#region --- Fields ---
		
		private SettingsDefinition_File_Excel mySettingsDefinition;
		private RepositoryFile myRepositoryFile;
		
		#endregion
		
		#region --- Constructors ---
		
		/// <summary>
		/// Creates the editor of the given settings, owned by the window of the main view; the
		/// sheet names are read from the first file of aRepositoryFile (none when it is null).
		/// </summary>
		public Window_SettingsDefinitionEditor_Excel(MainView aMainView, SettingsDefinition_File_Excel aSettingsDefinition, RepositoryFile aRepositoryFile)
		{
			InitializeComponent();
			
			if (aMainView != null)
				Owner = Window.GetWindow(aMainView);
			
			mySettingsDefinition = aSettingsDefinition;
			// A folder entry stands for its first file.
			myRepositoryFile = aRepositoryFile == null ? null : aRepositoryFile.GetFirstRepositoryFile();
			
			Initialize();
		}
		
		#endregion
		
		#region --- Methods ---
		
		// Offers the sheets of the sample file and shows the current values; the sheet name may
		// also be typed ("" for the first sheet).
		private void Initialize()
		{
			foreach (string tSheetName in GetSheetNames())
				ComboBox_SheetName.Items.Add(tSheetName);
			
			ComboBox_SheetName.Text = mySettingsDefinition.SheetName ?? "";
			CheckBox_HasHeaderLine.IsChecked = mySettingsDefinition.HasHeaderLine;
			
			ComboBox_SheetName.Focus();
		}
		
		// The sheet names of the sample file, in workbook order; none when it is no readable workbook.
		private List<string> GetSheetNames()
		{
			List<string> lSheetNames = new List<string>();
			
			if (myRepositoryFile == null || myRepositoryFile.IsExisting() == false)
				return lSheetNames;
			
			string lExtension = Path.GetExtension(myRepositoryFile.Path).ToLowerInvariant();
			
			if (lExtension != ".xlsx" && lExtension != ".xlsm")
				return lSheetNames;
			
			try
			{
				using (XLWorkbook lWorkbook = new XLWorkbook(myRepositoryFile.Path))
					lSheetNames.AddRange(lWorkbook.Worksheets.Select(w => w.Name));
			}
			catch (Exception)
			{
				// A damaged or locked workbook offers no names; the name can still be typed.
			}
			
			return lSheetNames;
		}
		
		#endregion
		
		#region --- Events ---
		
		private void Button_OK_Click(object sender, RoutedEventArgs e)
		{
			// The values are checked on a copy, so the settings passed in change only when valid.
			var lSettingsDefinition = new SettingsDefinition_File_Excel();
			lSettingsDefinition.SheetName = ComboBox_SheetName.Text;
			lSettingsDefinition.HasHeaderLine = CheckBox_HasHeaderLine.IsChecked == true;
			
			TaskLog lTaskLog = lSettingsDefinition.CheckValidity();
			
			if (lTaskLog.HasTaskErrorsOrExceptions() == true)
			{
				string lText = string.Join(Environment.NewLine, lTaskLog.TaskErrors.Concat(lTaskLog.TaskExceptions)
					.Select(r => r.Title.GetLabel() + (string.IsNullOrEmpty(r.Message) ? "" : " (" + r.Message + ")")));
				
				MessageBox.Show(this, lText, "[HeaderInformation_Information]", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return;
			}
			
			mySettingsDefinition.SheetName = lSettingsDefinition.SheetName;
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
