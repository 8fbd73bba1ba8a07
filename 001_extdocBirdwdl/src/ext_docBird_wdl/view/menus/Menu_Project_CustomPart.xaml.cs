/*
 * Menu of project hyperlinks: each click asks MainView to show one project panel, and Refresh
 * bolds the link whose panel is active. The active panel name comes from the second title
 * navigation panel, falling back to the current navigation panel. Hovering over a link underlines
 * it and leaving removes the underline.
 */
using ext_docBird_wdl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ext_docBird_wdl.view.menus
{	
	/// <summary>
	/// Interaction logic for Menu_Project_CustomPart.xaml
	/// </summary>
	public partial class Menu_Project_CustomPart : UserControl
	{
		MainView mainView;

		#region contructors
		public Menu_Project_CustomPart(MainView aMainView)
		{			
			InitializeComponent();

			mainView = aMainView;
		}
		#endregion

		#region refresh
		public void Refresh()
		{
			#region remove format

      // Both links are reset to normal first, so after a panel change only the matching link ends
      // up bold.
      Hyperlink_Project_ExtractFiles.FontWeight = FontWeights.Normal;
      Hyperlink_Project_ViewResults.FontWeight = FontWeights.Normal;

      #endregion

			#region format components according to status
			string lActivePanelName = mainView.GetTitle2NavigationPanelName();

			// Only an empty string falls back to the current panel's name; a null ends Refresh
			// with both links left normal.
			if (lActivePanelName == "")
				lActivePanelName = mainView.GetCurrentNavigationPanelName();

			if (lActivePanelName == null)
				return;

			// A panel name matching neither case leaves both links normal.
			switch (lActivePanelName)
			{
        case Window_Main.INT_DB_ProjectProperties_2nd_EP_22_RunAutoExtract:
          Hyperlink_Project_ExtractFiles.FontWeight = FontWeights.DemiBold;
          break;
        case Window_Main.INT_DB_ProjectProperties_2nd_EP_24_ViewExtractionResults:
          Hyperlink_Project_ViewResults.FontWeight = FontWeights.DemiBold;
          break;
      }
			#endregion

		}
		#endregion

		#region events
		private void Hyperlink_MouseEnter(object sender, EventArgs e)
		{
			// The cast throws if this handler is wired to anything other than a Hyperlink.
			Hyperlink lHyperlink = (Hyperlink)sender;

			lHyperlink.TextDecorations = TextDecorations.Underline;
		}

		private void Hyperlink_MouseLeave(object sender, EventArgs e)
		{
			Hyperlink lHyperlink = (Hyperlink)sender;

			lHyperlink.TextDecorations = null;

		}

		
    private void Hyperlink_Project_ExtractFile(object sender, RoutedEventArgs e)
		{
			mainView.ShowPanel(Window_Main.INT_DB_ProjectProperties_2nd_EP_22_RunAutoExtract, true);			
		}

    private void Hyperlink_Project_ViewResults_Click(object sender, RoutedEventArgs e)
    {
			mainView.ShowPanel(Window_Main.INT_DB_ProjectProperties_2nd_EP_24_ViewExtractionResults, true);		
		}
		
		private void Hyperlink_Project_ExtractionProperties(object sender, RoutedEventArgs e)
		{
			mainView.ShowPanel(Window_Main.INT_DB_ProjectProperties_2nd_EP_21_ViewExtractionSettings, true);
		}
		#endregion

	}
}
