/*
 * Shows one data mapping of the selected project as a panel: two combo boxes pick its input and
 * output templates, and two grids list the attributes of its mapping statement. Initialize must
 * run first, since it stores the mapping and fills both combo boxes with a blank item plus each
 * project template. Refresh then binds both grids to one shared, Index-sorted list. Changing a
 * template asks for confirmation, then either writes the change, refreshes and declares the
 * project updated, or restores the prior selection. Two flags mute these prompts during
 * programmatic selection, and populate_Mode keeps grid rebuilding from overwriting the remembered
 * field selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using ecm_standard_blb.classes.templates;
using draretra.data.objects;
using ext_docBird_wdl.model;
using ext_docBird_wdl.model.navigation;
using ext_docBird_wdl.view;

namespace ext_docBird_wdl.view
{
    public partial class CustomPanel_Mapping_View : UserControl
    {
        Window_Main Parent_Window_View = null;
        TemplateDefinition_DataMapping_Table Mapping = null;
        /// <summary>
        /// Field mapping the user last picked in the input grid; Refresh reselects it after
        /// rebinding.
        /// </summary>
        ObjectAttribute SelectedFieldMapping = null;
        /// <summary>
        /// When false, the next selection change in the input combo box skips the confirmation
        /// prompt; the handler sets it back to true afterwards.
        /// </summary>
        bool combobox_StarterItem_SelectionChanged_Input = true;
        /// <summary>
        /// Same rule as the input flag, for the output combo box.
        /// </summary>
        bool combobox_StarterItem_SelectionChanged_Output = true;
        /// <summary>
        /// True while Refresh rebuilds the grids, so the selection events this raises leave
        /// SelectedFieldMapping as it was.
        /// </summary>
        bool populate_Mode = true;


        /// <summary>
        /// Keeps the owning window, whose MainView handles every panel switch, project lookup and
        /// update notice in this control.
        /// </summary>
        public CustomPanel_Mapping_View(Window_Main aWindow_Main)
        {
            this.Name = "CustomPanel_Mapping";
            InitializeComponent();
            Parent_Window_View = aWindow_Main;
        }





        /// <summary>
        /// Expects a TemplateDefinition_DataMapping_Table; any other object leaves Mapping null,
        /// and Refresh then only blanks the title.
        /// </summary>
        public void Initialize(object aMapping)
        {
            Mapping = aMapping as TemplateDefinition_DataMapping_Table;


            ComboBox_InputTemplate.Items.Clear();
            // The blank item has a null Tag and lets the user pick no template.
            ComboBoxItem lBlankInputItem = new ComboBoxItem();
            lBlankInputItem.Content = "";
            lBlankInputItem.Tag = null;
            ComboBox_InputTemplate.Items.Add(lBlankInputItem);
            // Silences the prompt for the selection made while loading below, whether by a
            // preselected item or by the fallback to index 0.
            combobox_StarterItem_SelectionChanged_Input = false;


            ComboBox_OutputTemplate.Items.Clear();
            ComboBoxItem lBlankOutputItem = new ComboBoxItem();
            lBlankOutputItem.Content = "";
            lBlankOutputItem.Tag = null;
            ComboBox_OutputTemplate.Items.Add(lBlankOutputItem);
            combobox_StarterItem_SelectionChanged_Output = false;


            if (Parent_Window_View.MainView.SelectedProject != null)
                foreach (TemplateDefinition_Text_Table tTemplate in Parent_Window_View.MainView.SelectedProject.Templates)
                {

                    ComboBoxItem tInputItem = new ComboBoxItem();
                    tInputItem.Content = tTemplate.Name == null ? "" : tTemplate.Name;
                    tInputItem.Tag = tTemplate;
                    // Only the first input template id counts: with ids A and B, only the template
                    // with Id A is preselected.
                    if (Mapping.InputTemplateIds != null && Mapping.InputTemplateIds.Count > 0 && tTemplate.Id == Mapping.InputTemplateIds[0])
                        tInputItem.IsSelected = true;
                    ComboBox_InputTemplate.Items.Add(tInputItem);


                    ComboBoxItem tOutputItem = new ComboBoxItem();
                    tOutputItem.Content = tTemplate.Name == null ? "" : tTemplate.Name;
                    tOutputItem.Tag = tTemplate;
                    if (Mapping.OutputTemplateId != null && tTemplate.Id == Mapping.OutputTemplateId)
                        tOutputItem.IsSelected = true;
                    ComboBox_OutputTemplate.Items.Add(tOutputItem);
                }

            // When no template matches, the blank item at index 0 is selected.
            if (ComboBox_InputTemplate.SelectedItem == null & ComboBox_InputTemplate.Items.Count > 0)
                ComboBox_InputTemplate.SelectedIndex = 0;

            if (ComboBox_OutputTemplate.SelectedItem == null & ComboBox_OutputTemplate.Items.Count > 0)
                ComboBox_OutputTemplate.SelectedIndex = 0;




        }





        public void Refresh()
        {
            // Title links show the project name passed to GetShortString with 20 and followed by "
            // ...", or just " ..." when there is no project.
            Parent_Window_View.MainView.ShowTitleLinks(
                new NavigationPanel("headline_projectHub07", (Parent_Window_View.GetSelectedProject() == null ? "" : MainView.GetShortString(Parent_Window_View.GetSelectedProject().Name, 20)) + " ...", true, Parent_Window_View.GetSelectedProject()),
                new NavigationPanel("headline_mapping01", "", true, Parent_Window_View.GetSelectedProject())
            );

            if (Mapping != null)
            {
                Label_Title.Content = Mapping.Name + " ...";
            }
            else
            {
                Label_Title.Content = "";

                // Without a mapping, the grids keep their earlier content and populate_Mode is
                // left as it was.
                return;
            }




            SetContentStyle();

            populate_Mode = true;

            // Clearing ItemsSource raises selection events; populate_Mode stops them from wiping
            // SelectedFieldMapping.
            DataGrid_FieldMappings_Input.ItemsSource = null;
            DataGrid_FieldMappings_Output.ItemsSource = null;

            if (Mapping != null)
                if (Mapping.MappingStatement != null)
                {
                    // One list feeds both grids, so a row in the input grid is the same object as
                    // the row at the same position in the output grid; rows follow Index, not the
                    // attribute order.
                    List<ObjectAttribute> lFieldMappings = Mapping.MappingStatement.Attributes.OrderBy(t => t.Index).ToList();

                    DataGrid_FieldMappings_Input.ItemsSource = lFieldMappings;
                    // Columns are rebound on every refresh; the input grid's second column runs
                    // Expression through Converter_GaldeVioScript, with the selected variant's Id
                    // as parameter, or an empty string when no variant is selected.
                    DataGrid_FieldMappings_Output.ItemsSource = lFieldMappings;

                    ((DataGridTextColumn)(DataGrid_FieldMappings_Output.Columns[0])).Binding = new Binding("Value");
                    ((DataGridTextColumn)(DataGrid_FieldMappings_Output.Columns[1])).Binding = new Binding("OutputExpression");


                    ((DataGridTextColumn)(DataGrid_FieldMappings_Input.Columns[1])).Binding = new Binding("Expression") { Converter = new Converter_GaldeVioScript(), ConverterParameter = Parent_Window_View.SelectedVariant == null ? "" : Parent_Window_View.SelectedVariant.Id };
                    ((DataGridTextColumn)(DataGrid_FieldMappings_Input.Columns[2])).Binding = new Binding("InputExpression");
                }

            // Restores the user's earlier row while populate_Mode is still true, so this
            // assignment does not feed back into SelectedFieldMapping.
            DataGrid_FieldMappings_Input.SelectedItem = SelectedFieldMapping;

            // From here on, user clicks in the input grid update SelectedFieldMapping again.
            populate_Mode = false;
        }




        private void SetContentStyle()
        {
        }


        private void Link_Edit_Clicked(object sender, RoutedEventArgs e)
        {
            Parent_Window_View.MainView.ShowPanel("panelName_mapping00", true, true, Mapping);
        }



        private void Combox_InputTemplate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            ComboBoxItem lItem = (ComboBoxItem)ComboBox_InputTemplate.SelectedItem;

            // Skips the prompt when nothing is selected or when the flag marks a programmatic
            // change.
            if ((lItem != null) & combobox_StarterItem_SelectionChanged_Input)
            {
                if (MessageBox.Show("messageBox_changeTemplate00", "app_01", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                {
                    // The blank item clears the list; any other item stores its template's Id as
                    // the only entry.
                    Mapping.InputTemplateIds = lItem.Tag != null ? new List<string> { ((TemplateDefinition_Text_Table)(lItem.Tag)).Id } : new List<string> { };
                    // Repair runs before Refresh so the grids are rebuilt from the project after
                    // the change; DeclareUpdate comes last.
                    Parent_Window_View.MainView.SelectedProject.Repair();
                    Refresh();
                    Parent_Window_View.MainView.SelectedProject.DeclareUpdate();
                }
                else
                {
                    // Mutes the prompt for the revert below; returning early keeps the flag false
                    // until the nested event raised by the revert resets it.
                    combobox_StarterItem_SelectionChanged_Input = false;
                    // Puts back the item that the rejected change replaced.
                    ComboBox_InputTemplate.SelectedItem = e.RemovedItems[0];
                    return;
                }
            }

            combobox_StarterItem_SelectionChanged_Input = true;
        }



        private void Combox_OutputTemplate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            ComboBoxItem lItem = (ComboBoxItem)ComboBox_OutputTemplate.SelectedItem;

            if ((lItem != null) & combobox_StarterItem_SelectionChanged_Output)
            {
                if (MessageBox.Show("messageBox_changeTemplate01", "app_01", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                {
                    // The blank item passes a null template.
                    Mapping.UpdateOutputTemplate((TemplateDefinition_Text_Table)(lItem.Tag));
                    Refresh();
                    Parent_Window_View.MainView.SelectedProject.DeclareUpdate();
                }
                else
                {
                    // Same revert pattern as the input handler.
                    combobox_StarterItem_SelectionChanged_Output = false;
                    ComboBox_OutputTemplate.SelectedItem = e.RemovedItems[0];
                    return;
                }
            }

            combobox_StarterItem_SelectionChanged_Output = true;
        }



        /// <summary>
        /// Opens the template panel for the chosen input template; with the blank item selected,
        /// the panel gets null.
        /// </summary>
        private void hyperlink_getInput_ClickMapOutput(object sender, RoutedEventArgs e)
        {
            ComboBoxItem lItem = (ComboBoxItem)ComboBox_InputTemplate.SelectedItem;

            if (lItem == null)
                return;
            Parent_Window_View.MainView.ShowPanel("panelName_mapping04", true, true, lItem.Tag as TemplateDefinition_Text_Table);
        }



        /// <summary>
        /// Same as the input link, for the output template.
        /// </summary>
        private void hyperlink_getOutput_Click(object sender, RoutedEventArgs e)
        {
            ComboBoxItem lItem = (ComboBoxItem)ComboBox_OutputTemplate.SelectedItem;

            if (lItem == null)
                return;
            Parent_Window_View.MainView.ShowPanel("panelName_mapping04", true, true, lItem.Tag as TemplateDefinition_Text_Table);
        }


        private void execute_onField_Edit(object sender, RoutedEventArgs e)
        {
            if (DataGrid_FieldMappings_Input.SelectedItem != null)
            {
                ObjectAttribute lFieldMapping = (ObjectAttribute)DataGrid_FieldMappings_Input.SelectedItem;
                // The dialog is modal, so Refresh runs only after it closes, shows any edits and
                // reselects SelectedFieldMapping.
                new Window_Mapping_FieldMapping_View(Parent_Window_View, Mapping, lFieldMapping).ShowDialog();
                Refresh();
            }
        }


        /// <summary>
        /// Double-clicking a row acts like the edit command.
        /// </summary>
        private void execute_onField_DoubleClick(object sender, MouseButtonEventArgs e)
        { execute_onField_Edit(sender, e); }


        private void DataGrid_FieldMappings_Input_SelectedCellsChanged(
            object sender,
            SelectedCellsChangedEventArgs e
        )
        {
            // Ignores selection changes raised while Refresh rebinds the grid.
            if (populate_Mode)
                return;

            SelectedFieldMapping = (ObjectAttribute)DataGrid_FieldMappings_Input.SelectedItem;
        }


        private void DataGrid_FieldMappings_Output_SelectedCellsChanged(
            object sender,
            SelectedCellsChangedEventArgs e
        )
        {
            // Keeps the output grid without a selected row; it only mirrors the input grid's rows.
            DataGrid_FieldMappings_Output.SelectedItem = null;
        }


        private void execute_Refresh_OnClick(object sender, RoutedEventArgs e)
        {
            // Repair needs a selected project; the refresh runs either way.
            if (Parent_Window_View.MainView.SelectedProject != null)
                Parent_Window_View.MainView.SelectedProject.Repair();

            Refresh();
        }

		
		
		
        private void execute_toHost(
            object sender,
            System.Windows.RoutedEventArgs e
        )
        {
            // Hands navigation to MainView's RedirectEvolutionPackPage.
            Parent_Window_View.MainView.RedirectEvolutionPackPage();
        }

    }
}
