using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using draretra.system.tracking;
using sol_bizLibFormsGrids_blb.classes.forms;

namespace sol_winControls_wdl.controls.databind.forms.viewers
{
    /// <summary>
    /// One property of an ObjectFormBox: its label, its value control and the Edit, Save and Cancel buttons.
    /// The value is shown read-only until Edit; Save (or Enter, or leaving the property) stores it, Cancel (or Escape) restores it.
    /// </summary>
    public partial class FormBoxAttributeViewer : UserControl
    {
        #region types
        /// <summary>
        /// The images of the Edit, Save and Cancel buttons.
        /// </summary>
        public class FormBoxAttributeViewer_ImageSourceSet
        {
            /// <summary>Image of the Edit button.</summary>
            public ImageSource Source_Edit { get; set; }

            /// <summary>Image of the Save button.</summary>
            public ImageSource Source_Save { get; set; }

            /// <summary>Image of the Cancel button.</summary>
            public ImageSource Source_SaveCancel { get; set; }
        }

        /// <summary>
        /// Asks to store a new value; an error added to aTaskLog refuses it and keeps the viewer in edit mode.
        /// </summary>
        public delegate void SaveEventHandler(FormBoxAttributeViewer aViewer, string aNewValue, TaskLog aTaskLog);
        #endregion

        #region fields
        private string myValue;
        private bool myIsEditing;
        private Control myControl;
        #endregion

        #region events
        /// <summary>
        /// Raised when a changed value is saved.
        /// </summary>
        public event SaveEventHandler OnSaving;
        #endregion

        #region constructors
        /// <summary>
        /// Builds the viewer of aProperty showing aValue; a property with IsFocus opens in edit mode with the focus.
        /// </summary>
        public FormBoxAttributeViewer(ObjectFormBoxPropertyAttribute aProperty, string aValue, FormBoxAttributeViewer_ImageSourceSet aImageSourceSet)
        {
            InitializeComponent();
            Property = aProperty;
            myValue = aValue ?? "";
            Label_Name.Content = aProperty.Label;
            if (aImageSourceSet != null)
            {
                Image_Edit.Source = aImageSourceSet.Source_Edit;
                Image_Save.Source = aImageSourceSet.Source_Save;
                Image_SaveCancel.Source = aImageSourceSet.Source_SaveCancel;
            }
            switch (aProperty.ControlType)
            {
                case DataFormAttribute.AttributeControlType.ComboBox:
                    myControl = new ComboBox() { ItemsSource = aProperty.Options, DisplayMemberPath = "Label", SelectedValuePath = "Value" };
                    break;
                case DataFormAttribute.AttributeControlType.Truth:
                    myControl = new CheckBox() { VerticalAlignment = VerticalAlignment.Center };
                    break;
                case DataFormAttribute.AttributeControlType.ControlTextBoxLarge:
                    myControl = new TextBox() { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, MinHeight = 60, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
                    break;
                default:
                    myControl = new TextBox();
                    break;
            }
            Content_Value.Content = myControl;
            SetEditing(false);
            if (aProperty.IsFocus && !aProperty.IsReadOnly) Loaded += (aSender, aArgs) => SetEditing(true);
        }
        #endregion

        #region properties
        /// <summary>
        /// The property shown.
        /// </summary>
        public ObjectFormBoxPropertyAttribute Property { get; private set; }
        #endregion

        #region editing
        private void SetEditing(bool aIsEditing)
        {
            myIsEditing = aIsEditing;
            if (!aIsEditing) SetControlValue(myValue);
            if (myControl is TextBox lTextBox) lTextBox.IsReadOnly = !aIsEditing;
            else myControl.IsEnabled = aIsEditing;
            myControl.ToolTip = null;
            myControl.ClearValue(Control.BorderBrushProperty);
            Button_Edit.Visibility = !aIsEditing && !Property.IsReadOnly ? Visibility.Visible : Visibility.Collapsed;
            Button_Save.Visibility = Button_SaveCancel.Visibility = aIsEditing ? Visibility.Visible : Visibility.Collapsed;
            if (aIsEditing) myControl.Focus();
        }

        private void Save()
        {
            if (!myIsEditing) return;
            string lValue = GetControlValue();
            if (lValue != myValue)
            {
                TaskLog lTaskLog = new TaskLog();
                // No second save while the handlers run: they may rebuild the form and take the focus away.
                myIsEditing = false;
                OnSaving?.Invoke(this, lValue, lTaskLog);
                myIsEditing = true;
                if (lTaskLog.HasTaskErrorsOrExceptions())
                {
                    myControl.BorderBrush = Brushes.Red;
                    myControl.ToolTip = lTaskLog.TaskErrors.Count > 0 ? lTaskLog.TaskErrors[0].Title.GetLabel() : null;
                    return;
                }
                myValue = lValue;
            }
            SetEditing(false);
        }

        private string GetControlValue()
        {
            if (myControl is ComboBox lComboBox) return lComboBox.SelectedValue as string ?? myValue;
            if (myControl is CheckBox lCheckBox) return (lCheckBox.IsChecked == true).ToString();
            return ((TextBox)myControl).Text;
        }

        private void SetControlValue(string aValue)
        {
            if (myControl is ComboBox lComboBox) lComboBox.SelectedValue = aValue;
            else if (myControl is CheckBox lCheckBox) lCheckBox.IsChecked = bool.TryParse(aValue, out bool lIsTrue) && lIsTrue;
            else ((TextBox)myControl).Text = aValue;
        }
        #endregion

        #region events handlers
        private void Button_Edit_Click(object sender, RoutedEventArgs e)
        {
            SetEditing(true);
        }

        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void Button_SaveCancel_Click(object sender, RoutedEventArgs e)
        {
            if (myIsEditing) SetEditing(false);
        }

        private void UserControl_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue) Save();
        }

        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!myIsEditing) return;
            if (e.Key == Key.Escape) { SetEditing(false); e.Handled = true; }
            else if (e.Key == Key.Enter && Property.ControlType != DataFormAttribute.AttributeControlType.ControlTextBoxLarge) { Save(); e.Handled = true; }
        }
        #endregion
    }
}
