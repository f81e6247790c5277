/*
 * Opens the workbook anew on each call, reads the whole named sheet into a DataTable, and only
 * then narrows the table to the requested columns.
 */
using System;
using System.Data;
using System.IO;
using ExcelDataReader;

namespace DraraRix.WF.Common
{
    public class ExcelToDataTable
    {
        private readonly string path;

        public ExcelToDataTable(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// The named sheet, its first row giving the column names, with the given comma-separated columns or "*" for all.
        /// </summary>
        public DataTable GetDataTable(string columns, string sheet)
        {
            DataTable table = new DataTable(sheet);
            using (FileStream stream = File.OpenRead(path))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                while (reader.Name != sheet)
                    if (!reader.NextResult())
                        throw new ArgumentException("The workbook " + path + " has no sheet " + sheet + ".");
                reader.Read();
                for (int column = 0; column < reader.FieldCount; column++)
                    table.Columns.Add(Convert.ToString(reader.GetValue(column)));
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int column = 0; column < reader.FieldCount; column++)
                        row[column] = reader.GetValue(column) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
            }
            // ToTable copies only the named columns, in the order given. Names are not trimmed, so
            // "A, B" asks for a column named " B".
            return columns == "*" ? table : table.DefaultView.ToTable(false, columns.Split(','));
        }
    }
}
