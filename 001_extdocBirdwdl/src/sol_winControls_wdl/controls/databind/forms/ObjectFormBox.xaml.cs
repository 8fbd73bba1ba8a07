using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using draretra.system.tracking;
using sol_bizLibFormsGrids_blb.classes.forms;
using sol_winControls_wdl.controls.databind.forms.viewers;

namespace sol_winControls_wdl.controls.databind.forms
{
    /// <summary>
    /// A form that shows the listed properties of an object and edits them by reflection.
    /// </summary>
    public partial class ObjectFormBox : UserControl
    {
        #region types
        /// <summary>
        /// Handles a saved value: the attribute (property name and new value) and the log of the update.
        /// </summary>
        public delegate void AttributeUpdateEventHandler(DataFormAttribute aAttribute, TaskLog aTaskLog);
        #endregion

        #region fields
        private object myObject;
        #endregion

        #region events
        /// <summary>
        /// Raised after each changed value; the log holds a warning if the object could not take the value itself.
        /// </summary>
        public event AttributeUpdateEventHandler OnAttributeUpdated;
        #endregion

        #region constructors
        /// <summary>
        /// Creates an empty form.
        /// </summary>
        public ObjectFormBox()
        {
            InitializeComponent();
        }
        #endregion

        #region properties
        /// <summary>
        /// The images of the Edit, Save and Cancel buttons; set it before SetObject.
        /// </summary>
        public FormBoxAttributeViewer.FormBoxAttributeViewer_ImageSourceSet ImageSourceSet { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Shows aProperties of aObject, one row each, with the control each asks for.
        /// </summary>
        public void SetObject(object aObject, List<ObjectFormBoxPropertyAttribute> aProperties)
        {
            myObject = aObject;
            StackPanel_Properties.Children.Clear();
            if (aObject == null || aProperties == null) return;
            foreach (ObjectFormBoxPropertyAttribute tProperty in aProperties)
            {
                PropertyInfo lInfo = aObject.GetType().GetProperty(tProperty.PropertyName);
                FormBoxAttributeViewer lViewer = new FormBoxAttributeViewer(tProperty, lInfo == null ? "" : Convert.ToString(lInfo.GetValue(aObject)), ImageSourceSet);
                lViewer.OnSaving += Viewer_OnSaving;
                StackPanel_Properties.Children.Add(lViewer);
            }
        }

        /// <summary>
        /// Stores the value in the property (string, bool, int or enum); text that does not convert is refused.
        /// A property that is missing, read-only or of another type is left to the OnAttributeUpdated handlers.
        /// </summary>
        private void Viewer_OnSaving(FormBoxAttributeViewer aViewer, string aNewValue, TaskLog aTaskLog)
        {
            string lName = aViewer.Property.PropertyName;
            PropertyInfo lInfo = myObject.GetType().GetProperty(lName);
            Type lType = lInfo == null ? null : lInfo.PropertyType;
            TaskLog lTaskLog = new TaskLog();
            if (lInfo == null || !lInfo.CanWrite || !(lType == typeof(string) || lType == typeof(bool) || lType == typeof(int) || lType.IsEnum))
                lTaskLog.AddTaskWarning("The property '" + lName + "' cannot take the value.", TaskResult.TaskResultCriticality.NotBlocking, "ObjectFormBox");
            else
            {
                object lValue;
                if (!TryConvert(aNewValue, lType, out lValue))
                {
                    aTaskLog.AddTaskError("'" + aNewValue + "' is not a valid " + lType.Name + " value.", TaskResult.TaskResultCriticality.Error, "ObjectFormBox", lName);
                    return;
                }
                lInfo.SetValue(myObject, lValue);
            }
            OnAttributeUpdated?.Invoke(new DataFormAttribute(lName, aNewValue), lTaskLog);
        }

        private static bool TryConvert(string aText, Type aType, out object aValue)
        {
            aValue = aText;
            if (aType == typeof(bool)) { bool lIsValid = bool.TryParse(aText, out bool lBool); aValue = lBool; return lIsValid; }
            if (aType == typeof(int)) { bool lIsValid = int.TryParse(aText, out int lInt); aValue = lInt; return lIsValid; }
            if (aType.IsEnum) return Enum.TryParse(aType, aText, true, out aValue);
            return true;
        }
        #endregion
    }
}
