namespace sol_bizLibFormsGrids_blb.classes.grids
{
    /// <summary>
    /// A column of an object grid: header text, the property it shows, its width and whether the
    /// grid is sorted on it.
    /// </summary>
    public class CustomDataColumn
    {
        #region properties
        /// <summary>
        /// The header text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The name of the property shown in the column.
        /// </summary>
        public string BoundDataField { get; set; }

        /// <summary>
        /// The width as text: a number of pixels ("200"), "Auto" or a star value ("*"); empty means Auto.
        /// </summary>
        public string Width { get; set; }

        /// <summary>
        /// True if the rows are sorted on this column (ascending).
        /// </summary>
        public bool IsSorted { get; set; }
        #endregion
    }
}
