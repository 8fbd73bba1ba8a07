using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using draretra.system.tracking;
using sol_bizLibFormsGrids_blb.classes.grids;

namespace ext_docBird_wdl.view.controls
{
    /// <summary>
    /// A grid of objects with the actions add, edit, duplicate and delete.
    /// Each action first raises its event; an error put in the event's log cancels it. The grid duplicates and
    /// deletes the objects itself and then raises UpdateObjectList with the new list; adding and editing are left
    /// to the OnAdding and OnEditing handlers.
    /// </summary>
    public partial class ObjectListGridBox : UserControl
    {
        #region types
        /// <summary>
        /// The actions a grid may offer.
        /// </summary>
        public enum ObjectListGridBox_Action
        {
            Creation,
            Duplication,
            Update,
            Delete
        }

        /// <summary>
        /// Handles the new list after the grid changed it.
        /// </summary>
        public delegate void UpdateEventHandler(List<object> aObjectList);

        /// <summary>
        /// Handles an action on an object (null when adding); an error added to aTaskLog cancels the action.
        /// </summary>
        public delegate void EventHandler(object aObject, TaskLog aTaskLog);

        /// <summary>
        /// The images of the action buttons, enabled and disabled; the move images are kept for the
        /// image sets the window gives, though the grid has no move action.
        /// </summary>
        public class ObjectListGridBox_ImageSourceSet
        {
            /// <summary>Edit button.</summary>
            public ImageSource Source_Edit { get; set; }
            /// <summary>Edit button, disabled.</summary>
            public ImageSource Source_EditDisabled { get; set; }
            /// <summary>Delete button.</summary>
            public ImageSource Source_Delete { get; set; }
            /// <summary>Delete button, disabled.</summary>
            public ImageSource Source_DeleteDisabled { get; set; }
            /// <summary>Duplicate button.</summary>
            public ImageSource Source_Duplicate { get; set; }
            /// <summary>Duplicate button, disabled.</summary>
            public ImageSource Source_DuplicateDisabled { get; set; }
            /// <summary>Move down button.</summary>
            public ImageSource Source_MoveDown { get; set; }
            /// <summary>Move down button, disabled.</summary>
            public ImageSource Source_MoveDownDisabled { get; set; }
            /// <summary>Move up button.</summary>
            public ImageSource Source_MoveUp { get; set; }
            /// <summary>Move up button, disabled.</summary>
            public ImageSource Source_MoveUpDisabled { get; set; }
            /// <summary>Refresh button.</summary>
            public ImageSource Source_Refresh { get; set; }
        }
        #endregion

        #region events
        /// <summary>Raised with the new list after a duplication or a deletion.</summary>
        public event UpdateEventHandler UpdateObjectList;
        /// <summary>Raised by Add; the handler creates the object.</summary>
        public event EventHandler OnAdding;
        /// <summary>Raised by Edit or a double click with the selected object; the handler edits it.</summary>
        public event EventHandler OnEditing;
        /// <summary>Raised before the selected object is duplicated.</summary>
        public event EventHandler OnDuplicating;
        /// <summary>Raised before the selected object is deleted.</summary>
        public event EventHandler OnDeleting;
        #endregion

        #region constructors
        /// <summary>
        /// Creates an empty grid with no action.
        /// </summary>
        public ObjectListGridBox()
        {
            InitializeComponent();
        }
        #endregion

        #region properties
        /// <summary>The actions offered; the buttons of the others are hidden.</summary>
        public List<ObjectListGridBox_Action> AvailableActions { get; set; } = new List<ObjectListGridBox_Action>();

        /// <summary>The images of the buttons.</summary>
        public ObjectListGridBox_ImageSourceSet ImageSourceSet { get; set; }

        /// <summary>The columns; Initialize builds them.</summary>
        public List<CustomDataColumn> DataColumns { get; set; } = new List<CustomDataColumn>();

        /// <summary>The objects shown; Refresh shows them.</summary>
        public List<object> CurrentObjectList { get; set; } = new List<object>();
        #endregion

        #region initialize and refresh
        /// <summary>
        /// Builds the grid's columns from DataColumns and sets the buttons.
        /// </summary>
        public void Initialize()
        {
            DataGrid_Objects.Columns.Clear();
            foreach (CustomDataColumn tColumn in DataColumns)
                DataGrid_Objects.Columns.Add(new DataGridTextColumn()
                {
                    Header = tColumn.Text,
                    Binding = new Binding(tColumn.BoundDataField) { Mode = BindingMode.OneWay },
                    SortMemberPath = tColumn.BoundDataField,
                    Width = string.IsNullOrEmpty(tColumn.Width) ? DataGridLength.Auto : (DataGridLength)new DataGridLengthConverter().ConvertFromInvariantString(tColumn.Width)
                });
            RefreshButtons();
        }

        /// <summary>
        /// Shows CurrentObjectList again, sorted on the IsSorted columns; aIsResetSelection clears the selection,
        /// otherwise the selected object stays selected if it is still in the list.
        /// </summary>
        public void Refresh(bool aIsResetSelection)
        {
            object lSelected = aIsResetSelection ? null : DataGrid_Objects.SelectedItem;
            DataGrid_Objects.ItemsSource = null;
            DataGrid_Objects.ItemsSource = CurrentObjectList;
            DataGrid_Objects.Items.SortDescriptions.Clear();
            for (int i = 0; i < DataColumns.Count && i < DataGrid_Objects.Columns.Count; i++)
            {
                if (!DataColumns[i].IsSorted) continue;
                DataGrid_Objects.Items.SortDescriptions.Add(new SortDescription(DataColumns[i].BoundDataField, ListSortDirection.Ascending));
                DataGrid_Objects.Columns[i].SortDirection = ListSortDirection.Ascending;
            }
            if (lSelected != null && CurrentObjectList.Contains(lSelected)) DataGrid_Objects.SelectedItem = lSelected;
            RefreshButtons();
        }

        private void RefreshButtons()
        {
            ObjectListGridBox_ImageSourceSet lSet = ImageSourceSet ?? new ObjectListGridBox_ImageSourceSet();
            int lIndex = DataGrid_Objects.SelectedItem == null ? -1 : CurrentObjectList.IndexOf(DataGrid_Objects.SelectedItem);
            SetButton(Button_Add, null, null, null, ObjectListGridBox_Action.Creation, true);
            SetButton(Button_Edit, Image_Edit, lSet.Source_Edit, lSet.Source_EditDisabled, ObjectListGridBox_Action.Update, lIndex >= 0);
            SetButton(Button_Duplicate, Image_Duplicate, lSet.Source_Duplicate, lSet.Source_DuplicateDisabled, ObjectListGridBox_Action.Duplication, lIndex >= 0);
            SetButton(Button_Delete, Image_Delete, lSet.Source_Delete, lSet.Source_DeleteDisabled, ObjectListGridBox_Action.Delete, lIndex >= 0);
            Image_Refresh.Source = lSet.Source_Refresh;
        }

        private void SetButton(Button aButton, Image aImage, ImageSource aSource, ImageSource aSourceDisabled, ObjectListGridBox_Action aAction, bool aIsEnabled)
        {
            aButton.Visibility = AvailableActions.Contains(aAction) ? Visibility.Visible : Visibility.Collapsed;
            aButton.IsEnabled = aIsEnabled;
            if (aImage != null) aImage.Source = aIsEnabled ? aSource : aSourceDisabled;
        }
        #endregion

        #region actions
        /// <summary>
        /// Raises the event for aObject; true if no handler put an error in the log.
        /// </summary>
        private static bool Ask(EventHandler aEvent, object aObject)
        {
            TaskLog lTaskLog = new TaskLog();
            aEvent?.Invoke(aObject, lTaskLog);
            return !lTaskLog.HasTaskErrorsOrExceptions();
        }

        /// <summary>
        /// Takes aObjectList as the current list, raises UpdateObjectList and shows it with aSelected selected.
        /// </summary>
        private void ApplyList(List<object> aObjectList, object aSelected)
        {
            CurrentObjectList = aObjectList;
            UpdateObjectList?.Invoke(aObjectList);
            Refresh(true);
            DataGrid_Objects.SelectedItem = aSelected;
        }

        /// <summary>
        /// A copy of aObject: its public Clone() if it has one, otherwise a shallow member-wise copy.
        /// </summary>
        private static object CloneObject(object aObject)
        {
            MethodInfo lClone = aObject.GetType().GetMethod("Clone", Type.EmptyTypes) ?? typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            return lClone.Invoke(aObject, null);
        }
        #endregion

        #region events handlers
        private void Button_Add_Click(object sender, RoutedEventArgs e)
        {
            Ask(OnAdding, null);
        }

        private void Button_Edit_Click(object sender, RoutedEventArgs e)
        {
            if (DataGrid_Objects.SelectedItem != null) Ask(OnEditing, DataGrid_Objects.SelectedItem);
        }

        private void Button_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            object lSelected = DataGrid_Objects.SelectedItem;
            if (lSelected == null || !Ask(OnDuplicating, lSelected)) return;
            List<object> lList = new List<object>(CurrentObjectList);
            object lCopy = CloneObject(lSelected);
            lList.Insert(lList.IndexOf(lSelected) + 1, lCopy);
            ApplyList(lList, lCopy);
        }

        private void Button_Delete_Click(object sender, RoutedEventArgs e)
        {
            object lSelected = DataGrid_Objects.SelectedItem;
            if (lSelected == null || !Ask(OnDeleting, lSelected)) return;
            List<object> lList = new List<object>(CurrentObjectList);
            lList.Remove(lSelected);
            ApplyList(lList, null);
        }

        private void Button_Refresh_Click(object sender, RoutedEventArgs e)
        {
            Refresh(false);
        }

        private void DataGrid_Objects_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshButtons();
        }

        private void DataGrid_Objects_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a double click on a row edits, and only if editing is offered.
            if (AvailableActions.Contains(ObjectListGridBox_Action.Update) && ItemsControl.ContainerFromElement(DataGrid_Objects, e.OriginalSource as DependencyObject) is DataGridRow)
                Button_Edit_Click(sender, e);
        }
        #endregion
    }
}
