using System;
using System.Data;

namespace alrorio.data {

    /// <summary>
    /// Table and column helpers shared by the typed DataSets.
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

        /// <summary>
        /// Adds to a DataSet an untyped table with the given (name, type) column pairs.
        /// </summary>
        public static void AddTable(DataSet aDataSet, string aTableName, params object[] someColumns) {
            DataTable lTable = new DataTable(aTableName);
            for (int i = 0; i < someColumns.Length; i += 2) {
                lTable.Columns.Add((string)someColumns[i], (Type)someColumns[i + 1]);
            }
            aDataSet.Tables.Add(lTable);
        }
    }
}
