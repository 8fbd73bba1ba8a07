using System.Collections.Generic;
using sol_bizLibFormsGrids_blb.classes.forms;

namespace sol_winControls_wdl.controls.databind.forms
{
    /// <summary>
    /// Describes one property an ObjectFormBox shows: which property, its label, its control and how it behaves.
    /// </summary>
    public class ObjectFormBoxPropertyAttribute
    {
        #region properties
        /// <summary>The name of the property of the edited object.</summary>
        public string PropertyName { get; set; }

        /// <summary>The label shown before the value.</summary>
        public string Label { get; set; }

        /// <summary>The control that shows and edits the value.</summary>
        public DataFormAttribute.AttributeControlType ControlType { get; set; }

        /// <summary>The choices of a ComboBox control.</summary>
        public List<DataFormAttributeOption> Options { get; set; }

        /// <summary>True if the value is shown but cannot be edited.</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>True if the property opens in edit mode with the keyboard focus.</summary>
        public bool IsFocus { get; set; }
        #endregion
    }
}
