/*
 * Turns the first worksheet of an Excel file into a DataTable of untyped columns with
 * ExcelDataReader. The file is opened read-only and closed once the table is built.
 */
namespace ellanix.lib.OrderFromXLS
{
    using System;
    using System.Data;
    using System.IO;
    using ExcelDataReader;

    /// <summary>
    /// Reads a customer order file (.xls).
    /// </summary>
    public class ExcelHelper
    {
        private readonly string fileName;

        public ExcelHelper(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// The first sheet: its first row names the columns, every following row is a data row,
        /// columns in sheet order.
        /// </summary>
        public DataTable GetExcelTable()
        {
            DataTable table = new DataTable();
            using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                // A sheet without rows gives a table with no columns.
                if (!reader.Read())
                {
                    return table;
                }
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string name = Convert.ToString(reader.GetValue(i));
                    // A blank or repeated header becomes Column plus its index; for example, a
                    // second Size in column 4 becomes Column4.
                    table.Columns.Add(name.Length == 0 || table.Columns.Contains(name) ? "Column" + i : name, typeof(object));
                }
                while (reader.Read())
                {
                    object[] values = new object[table.Columns.Count];
                    for (int i = 0; i < values.Length; i++)
                    {
                        // Rows shorter than the header are padded with DBNull, cells beyond the
                        // header are dropped, and null cells are stored as DBNull.
                        values[i] = (i < reader.FieldCount ? reader.GetValue(i) : null) ?? DBNull.Value;
                    }
                    table.Rows.Add(values);
                }
            }
            return table;
        }
    }
}
