// Stand-in for the Microsoft Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0, Excel 8.0), which exists only on Windows;
// Mono's System.Data.OleDb throws NotImplementedException. Admin/Product/ProductImport reads the uploaded workbook
// with "select * from [Sheet1$]": the connection names the file in Data Source, the adapter fills a table from the
// named sheet, the first row giving the column names (as Jet does by default), and the NuGet package NPOI reads the
// file. These classes are compiled into the web project itself, because the framework's System.Data declares the
// same type names and only source of the compilation takes precedence over them.
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly string dataSource;

        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    dataSource = part.Substring(eq + 1).Trim();
                }
            }
        }

        /// <summary>The workbook file named by Data Source.</summary>
        internal string DataSource
        {
            get { return dataSource; }
        }

        public void Open()
        {
            if (!File.Exists(dataSource))
            {
                throw new InvalidOperationException("The workbook '" + dataSource + "' does not exist.");
            }
        }

        public void Close() { }
    }

    public class OleDbDataAdapter
    {
        private readonly string selectCommandText;
        private readonly OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            this.selectCommandText = selectCommandText;
            this.connection = selectConnection;
        }

        /// <summary>Fills the table srcTable of dataSet from the sheet named in "from [Name$]"; returns the rows read.</summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            int from = selectCommandText.IndexOf('[');
            string sheetName = selectCommandText.Substring(from + 1, selectCommandText.IndexOf("$]", from) - from - 1);
            DataTable table = new DataTable(srcTable);
            using (FileStream fs = new FileStream(connection.DataSource, FileMode.Open, FileAccess.Read))
            {
                ISheet sheet = WorkbookFactory.Create(fs).GetSheet(sheetName);
                if (sheet == null)
                {
                    throw new InvalidOperationException("The workbook has no sheet '" + sheetName + "'.");
                }
                IRow header = sheet.GetRow(sheet.FirstRowNum);
                List<int> columns = new List<int>();
                for (int c = 0; header != null && c < header.LastCellNum; c++)
                {
                    object name = Value(header.GetCell(c));
                    if (name != DBNull.Value)
                    {
                        table.Columns.Add(name.ToString(), typeof(object));
                        columns.Add(c);
                    }
                }
                for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null) continue;
                    object[] values = new object[columns.Count];
                    bool empty = true;
                    for (int i = 0; i < columns.Count; i++)
                    {
                        values[i] = Value(row.GetCell(columns[i]));
                        empty &= values[i] == DBNull.Value;
                    }
                    if (!empty) table.Rows.Add(values);
                }
            }
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }

        private static object Value(ICell cell)
        {
            if (cell == null) return DBNull.Value;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.String:
                    return cell.StringCellValue.Length == 0 ? (object)DBNull.Value : cell.StringCellValue;
                default:
                    return DBNull.Value;
            }
        }
    }
}
