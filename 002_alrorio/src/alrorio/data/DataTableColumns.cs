using System.Data;

namespace alrorio.data {

    /// <summary>
    /// Column helpers shared by the typed DataSets.
    /// </summary>
    internal static class DataTableColumns {

        /// <summary>
        /// Adds the ID column as an auto-increment primary key, so that imported rows merge by ID.
        /// </summary>
        public static void AddIdColumn(DataTable aTable) {
            DataColumn lColumn = aTable.Columns.Add("ID", typeof(long));
            lColumn.AutoIncrement = true;
            lColumn.AutoIncrementSeed = -1;
            lColumn.AutoIncrementStep = -1;
            aTable.PrimaryKey = new DataColumn[] { lColumn };
        }
    }
}
