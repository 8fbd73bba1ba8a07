namespace sol_bizLibFormsGrids_blb.classes.forms
{
    /// <summary>
    /// One named value of a data form, as handed to the form's update handlers.
    /// </summary>
    public class DataFormAttribute
    {
        #region types
        /// <summary>
        /// The control a form shows for an attribute; ControlTextBox is the default.
        /// </summary>
        public enum AttributeControlType
        {
            ControlTextBox,
            ControlTextBoxLarge,
            ComboBox,
            Truth
        }
        #endregion

        #region fields
        private string myValue;
        #endregion

        #region constructors
        /// <summary>
        /// Creates the attribute with its name and its value as text.
        /// </summary>
        public DataFormAttribute(string aName, string aValue)
        {
            Name = aName;
            myValue = aValue;
        }
        #endregion

        #region properties
        /// <summary>
        /// The name of the attribute (the property name of the edited object).
        /// </summary>
        public string Name { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Returns the value as text.
        /// </summary>
        public string GetValue()
        {
            return myValue;
        }
        #endregion
    }
}
