namespace sol_bizLibFormsGrids_blb.classes.forms
{
    /// <summary>
    /// One choice of a combo box attribute: the stored value and the label shown.
    /// </summary>
    public class DataFormAttributeOption
    {
        #region constructors
        /// <summary>
        /// Creates the option with its value and its label.
        /// </summary>
        public DataFormAttributeOption(string aValue, string aLabel)
        {
            Value = aValue;
            Label = aLabel;
        }
        #endregion

        #region properties
        /// <summary>
        /// The value stored when the option is chosen.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The text shown for the option.
        /// </summary>
        public string Label { get; set; }
        #endregion
    }
}
