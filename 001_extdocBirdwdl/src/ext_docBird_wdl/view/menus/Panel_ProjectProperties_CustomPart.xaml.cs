/*
 * Panel of project hyperlinks, each opening one project panel through MainView.ShowPanel with true
 * as the second argument. The hover handlers underline a link while the mouse is over it and
 * remove the underline when it leaves. Refresh returns at once when no MainView is set.
 */
using ext_docBird_wdl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ext_docBird_wdl.view.menus
{	
	public partial class Panel_ProjectProperties_CustomPart : UserControl
	{
		MainView mainView;

		#region contructors
		public Panel_ProjectProperties_CustomPart(MainView aMainView)
		{			
			InitializeComponent();
			
			mainView = aMainView;
		}
		#endregion

		#region refresh
		public void Refresh()
		{
			if (mainView == null)
				return;

		}
		#endregion

		#region events
		private void Hyperlink_MouseEnter(object sender, EventArgs e)
		{
			// The cast throws InvalidCastException if this handler is wired to an element that is
			// not a Hyperlink.
			Hyperlink lHyperlink = (Hyperlink)sender;

			lHyperlink.TextDecorations = TextDecorations.Underline;
		}

		private void Hyperlink_MouseLeave(object sender, EventArgs e)
		{
			Hyperlink lHyperlink = (Hyperlink)sender;

			// Setting null removes the underline added on mouse enter.
			lHyperlink.TextDecorations = null;

		}

		private void Hyperlink_Project_ExtractFile(object sender, RoutedEventArgs e)
		{
			// Uses the same panel constant as the matching link in the project menu, so both links
			// open the same panel.
			mainView.ShowPanel(Window_Main.INT_DB_ProjectProperties_2nd_EP_22_RunAutoExtract, true);
		}

		private void Hyperlink_Project_ExtractionProperties(object sender, RoutedEventArgs e)
		{
			mainView.ShowPanel(Window_Main.INT_DB_ProjectProperties_2nd_EP_21_ViewExtractionSettings, true);
		}

		private void Hyperlink_Project_ViewResults(object sender, RoutedEventArgs e)
		{
			mainView.ShowPanel(Window_Main.INT_DB_ProjectProperties_2nd_EP_24_ViewExtractionResults, true);
		}

		private void Hyperlink_Project_ExtractionErrors(object sender, RoutedEventArgs e)
		{
			mainView.ShowPanel(Window_Main.INT_DB_ProjectProperties_2nd_EP_25_ViewErrors, true);
		}

		private void Hyperlink_Project_ArchiveControl(object sender, RoutedEventArgs e)
		{
			mainView.ShowPanel(Window_Main.INT_DB_ProjectProperties_2nd_EP_ArchiveControl, true);
		}

		#endregion



	}
}
