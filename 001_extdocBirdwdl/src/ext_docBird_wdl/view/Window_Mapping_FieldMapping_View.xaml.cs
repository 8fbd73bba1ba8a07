/*
 * Edits how one output field of a data mapping gets its value: a fixed value, a column of the
 * mapping's first input template, or a custom script. A mapped column is stored as a script of the
 * form "#Name#". All edits go to myMappedField, a clone of the bound field. Update copies its
 * Script, Values and the chosen ValueType back to the bound field and marks the selected project
 * as updated. Cancel and Escape only hide the window. Refresh picks the start mode, and checking a
 * radio button calls UpdateFilter, which shows the editor for that mode.
 */
using System;
using System.Collections.Generic;
using draretra.data.objects;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using ecm_standard_blb.classes.templates;

namespace ext_docBird_wdl.view
{
    /// <summary>
    /// Interaction logic for Window_Mapping_FieldMapping_View.xaml
    /// </summary>
    public partial class Window_Mapping_FieldMapping_View : Window
    {
        Window_Main myMainWindow;

        /// <summary>
        /// The caller's field; it is written only in Button_Update_Click.
        /// </summary>
        ObjectAttribute myOutputField = null;
        /// <summary>
        /// Working copy that every handler edits until Update.
        /// </summary>
        ObjectAttribute myMappedField = null;

        TemplateDefinition_DataMapping_Table myMapping;

        public Window_Mapping_FieldMapping_View(Window_Main aWindow_Main, TemplateDefinition_DataMapping_Table aMapping, ObjectAttribute aBoundDataField)
        {
            InitializeComponent();
            myMainWindow = aWindow_Main;
            this.Owner = myMainWindow;

            myMapping = aMapping;

            myOutputField = aBoundDataField;
            // Edits go to this clone, so hiding without Update leaves aBoundDataField's script,
            // values and value type as they were.
            myMappedField = aBoundDataField.Clone();

            this.KeyDown += new KeyEventHandler(Window_KeyDown);

            Initialize();
        }

        public void Initialize()
        {
            RadioButton_Mapped.Tag = "MODE_TEXT";
            RadioButton_Custom.Tag = "MODE_SCRIPT";

            Refresh();
        }

        public void Refresh()
        {
            if( myMappedField != null )
            {
                this.Title = myMappedField.Name + " (Mapping Editor)";

                // A Value attribute opens in Value mode ("="). Otherwise the converted script picks
                // the start mode: "MODE_SCRIPT" selects Custom, "===" selects none and shows no
                // editor, and anything else selects Mapped.
                String tScript = myMappedField.ValueType == ObjectAttributeValueType.Value ? "=" : new Converter_GaldeVioScript().Convert(myMappedField.Script, typeof(string), null, null).ToString();

                // Clearing all three first means the chosen button changes from unchecked to
                // checked and raises its Checked handler, which calls UpdateFilter.
                RadioButton_Custom.IsChecked = false;
                RadioButton_Mapped.IsChecked = false;
                RadioButton_Value.IsChecked = false;

                switch (tScript)
                {
                    case "=":               RadioButton_Value.IsChecked = true; break;
                    case "==":              RadioButton_Value.IsChecked = true; break;
                    case "===":             break;
                    case "MODE_SCRIPT":     RadioButton_Custom.IsChecked = true; break;
                    default:                RadioButton_Mapped.IsChecked = true; break;
                }
            }
            else
                this.Title = "";
        }

        //
        // Updates the filter
        //
        private void UpdateFilter()
        {
            // Every editor is hidden first and only the one for the checked mode is shown; the
            // buttons are hidden only in Custom mode.
            this.TextBox_Value.Visibility = Visibility.Hidden;
            this.ComboBox_Fields.Visibility = Visibility.Hidden;
            this.Label_Custom.Visibility = Visibility.Hidden;
            this.Grid_Buttons.Visibility = Visibility.Visible;

            if (RadioButton_Value.IsChecked == true)
            {
                TextBox_Value.Text = myMappedField.GetStringValue();
                TextBox_Value.Visibility = Visibility.Visible;
                TextBox_Value.Focus();
            }

            if (RadioButton_Mapped.IsChecked == true)
            {
                ComboBox_Fields.Visibility = Visibility.Visible;
                ComboBox_Fields.Items.Clear();

                // Index 0 means "no column": SelectionChanged turns it into an empty script.
                ComboBox_Fields.Items.Add(new ComboBoxItem() { Content = "(Select mapped column)", Tag = "" });

                // Get info about the table holding this field

                TemplateDefinition_Text_Table tTemplate = null;

                // Only the first input template's fields are offered; with no input templates the
                // list holds just the placeholder.
                if ( myMapping.InputTemplateIds.Count > 0)
                    tTemplate = myMainWindow.MainView.SelectedProject.GetTemplateWithId(myMapping.InputTemplateIds[0]);

                // Get Mapping Name

                String tScript = myMappedField.Script;
                String tMappedName = "";

                // True only with at least two '#'; with none both calls return -1 and no name is
                // taken.
                if (tScript.IndexOf("#") < tScript.LastIndexOf("#"))
                {
                    // Takes the text between the first and last '#'. Example: "#Amount#" gives
                    // offsets 0 and 7, so Substring(1, 6) yields "Amount". A single '#' names no
                    // column.
                    int tFirstOffset = tScript.IndexOf("#");
                    int tLastOffset = tScript.LastIndexOf("#");
                    tMappedName = tScript.Substring(tFirstOffset + 1, (tLastOffset - tFirstOffset) - 1);
                }

                if ( tTemplate != null )
                    foreach (ObjectAttribute tField in tTemplate.DataFields)
                    {
                        ComboBoxItem tItem = new ComboBoxItem();

                        tItem.Content = tField.Name;
                        tItem.Tag = tField.Name;
                        // The match ignores case, so "amount" preselects a column named "Amount";
                        // fields with a null name are listed but never preselected.
                        if( tField.Name != null && tField.Name.ToUpper().Equals( tMappedName.ToUpper()) )
                            tItem.IsSelected = true;

                        ComboBox_Fields.Items.Add(tItem);
                    }

                // With no match the placeholder is selected, which raises SelectionChanged and
                // sets the clone's script to empty.
                if (ComboBox_Fields.SelectedItem == null)
                    ComboBox_Fields.SelectedIndex = 0;
            }

            if (RadioButton_Custom.IsChecked == true)
            {
                Label_Custom.Visibility = Visibility.Visible;
                this.Grid_Buttons.Visibility = Visibility.Hidden;
            }
        }

        //
        // Event handlers for field value editing
        //

        private void TextBox_Value_TextChanged(object sender, TextChangedEventArgs e)
        {
            ObjectAttribute tAttribute = myMappedField;

            // A typed value clears the script, so the clone carries only the literal value.
            tAttribute.Script = "";
            tAttribute.SetValue(this.TextBox_Value.Text);
        }

        private void ComboBox_Fields_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Refresh Value Collection of Field

            ObjectAttribute tAttribute = myMappedField;

            // Mapped mode keeps no values: choosing "Amount" leaves empty Values and the script
            // "#Amount#".
            tAttribute.Values.Clear();

            // Get Script

            if (this.ComboBox_Fields.SelectedIndex > 0)
            {
                tAttribute.Script = "#" + ((ComboBoxItem)this.ComboBox_Fields.SelectedItem).Content.ToString() + "#";
            }
            else
            {
                tAttribute.Script = "";
            }
        }

        //
        // Handling events
        //
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Hide();
                return;
            }
        }


        //
        // Event Handlers
        //
        private void Button_Update_Click(object sender, RoutedEventArgs e)
        {
            // The values go over as a new list built from the clone's values, not as the clone's
            // list object itself.
            myOutputField.Script = myMappedField.Script;
            myOutputField.Values = new List<string>(myMappedField.Values);

            // Value only when the Value button is checked; Mapped, Custom or no selection all
            // store as Script.
            if (RadioButton_Value.IsChecked == true)
                myOutputField.ValueType = ObjectAttributeValueType.Value;
            else
                myOutputField.ValueType = ObjectAttributeValueType.Script;

            // Tells the selected project that it changed after the bound field was rewritten.
            myMainWindow.MainView.SelectedProject.DeclareUpdate();

            this.Hide();
        }

        private void RadioButton_Value_Checked(object sender, RoutedEventArgs e)
        {
            // Switching to Value drops any mapped or custom script before the value editor is
            // shown.
            myMappedField.Script = "";
            UpdateFilter();
        }

        private void RadioButton_Mapped_Checked(object sender, RoutedEventArgs e)
        {
            UpdateFilter();
        }

        private void RadioButton_Custom_Checked(object sender, RoutedEventArgs e)
        {
            UpdateFilter();
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

        private void Hyperlink_TypeWithEvoPack_Click(object sender, RoutedEventArgs e)
        {
            // MainView handles the redirect; this dialog stays open.
            myMainWindow.MainView.RedirectEvolutionPackPage();
        }
    }
}
