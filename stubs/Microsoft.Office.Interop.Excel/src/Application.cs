// Stand-in for Microsoft.Office.Interop.Excel. Excel itself is a host program that cannot run here, so this
// is a plain stand-in that lets PelneLor.Common.ExcelOperator (called by nothing) compile: only the members it calls,
// with the workbooks held by the NuGet package NPOI (Open reads an .xls/.xlsx file, Workbook.SaveAs writes
// the workbook to the given file). Ranges are addressed "A1" style as in Excel; Value2 gives a
// double for numbers, a string for text and null for an empty cell.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport, Guid("CCF44F2E-C9CC-41FC-A556-1CCED12086E1"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        Workbooks Workbooks { get; }
        object ActiveSheet { get; }
        bool Visible { get; set; }
        void Quit();
    }

    public class ApplicationClass : Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks { get { return workbooks; } }

        public object ActiveSheet
        {
            get { return workbooks.Active == null ? null : workbooks.Active.Worksheets[workbooks.Active.Book.ActiveSheetIndex + 1]; }
        }

        public bool Visible { get; set; }

        public void Quit() { workbooks.Clear(); }
    }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Workbooks : List<Workbook>
    {
        internal Workbook Active { get { return Count == 0 ? null : this[Count - 1]; } }

        /// <summary>
        /// The Template argument is ignored: every new workbook here is an .xls (HSSF) book with
        /// one sheet named Sheet1, while Excel can base a new workbook on a template file.
        /// </summary>
        public Workbook Add(object Template)
        {
            IWorkbook book = new HSSFWorkbook();
            book.CreateSheet("Sheet1");
            Workbook wb = new Workbook(book);
            base.Add(wb);
            return wb;
        }

        /// <summary>
        /// Only Filename is used; ReadOnly, Password and the other options are ignored here,
        /// whereas Excel applies them.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
                             object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify,
                             object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            IWorkbook book;
            using (FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read))
            {
                book = WorkbookFactory.Create(fs);
            }
            Workbook wb = new Workbook(book);
            base.Add(wb);
            return wb;
        }
    }

    public class Workbook
    {
        internal readonly IWorkbook Book;
        private readonly Sheets sheets;

        internal Workbook(IWorkbook book)
        {
            Book = book;
            sheets = new Sheets(book);
        }

        public Sheets Worksheets { get { return sheets; } }

        /// <summary>
        /// FileFormat and every option but Filename are ignored: the book is written in its own
        /// NPOI format (.xls for books made by Add), whereas Excel converts it to the requested
        /// format.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
                           object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru,
                           object TextCodepage, object TextVisualLayout, object Local)
        {
            using (FileStream fs = new FileStream(Filename.ToString(), FileMode.Create, FileAccess.Write))
            {
                Book.Write(fs);
            }
        }
    }

    public class Sheets
    {
        private readonly IWorkbook book;

        internal Sheets(IWorkbook book) { this.book = book; }

        /// <summary>第 Index 个工作表（从 1 开始）</summary>
        public object this[object Index]
        {
            get { return new Worksheet(book.GetSheetAt(Convert.ToInt32(Index) - 1)); }
        }
    }

    public class Worksheet
    {
        internal readonly ISheet Sheet;

        internal Worksheet(ISheet sheet) { Sheet = sheet; }

        public Range get_Range(object Cell1, object Cell2)
        {
            CellReference first = new CellReference(Cell1.ToString());
            CellReference last = Cell2 is string ? new CellReference((string)Cell2) : first;
            return new Range(Sheet, first.Row, first.Col, last.Row, last.Col);
        }
    }

    public class Range
    {
        private readonly ISheet sheet;
        private readonly int firstRow, firstCol, lastRow, lastCol;

        internal Range(ISheet sheet, int firstRow, int firstCol, int lastRow, int lastCol)
        {
            this.sheet = sheet;
            this.firstRow = firstRow; this.firstCol = firstCol; this.lastRow = lastRow; this.lastCol = lastCol;
        }

        /// <summary>
        /// 左上角单元格的值；赋值时一维数组按行、二维数组按块写入，其它值写入区域内每个单元格
        /// </summary>
        public object Value2
        {
            get
            {
                IRow row = sheet.GetRow(firstRow);
                ICell cell = row == null ? null : row.GetCell(firstCol);
                if (cell == null) return null;
                CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (type)
                {
                    case CellType.Numeric: return cell.NumericCellValue;
                    case CellType.String: return cell.StringCellValue.Length == 0 ? null : cell.StringCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    // Error cells give null here, while Excel gives an Int32 error code for them.
                    default: return null;
                }
            }
            set
            {
                object[,] block = value as object[,];
                object[] line = value as object[];
                for (int r = firstRow; r <= lastRow; r++)
                {
                    for (int c = firstCol; c <= lastCol; c++)
                    {
                        object v = block != null ? block[r - firstRow, c - firstCol]
                                 : line != null ? line[c - firstCol] : value;
                        SetCell(r, c, v);
                    }
                }
            }
        }

        private void SetCell(int r, int c, object v)
        {
            ICell cell = (sheet.GetRow(r) ?? sheet.CreateRow(r)).GetCell(c, MissingCellPolicy.CREATE_NULL_AS_BLANK);
            if (v == null || v is DBNull)
                cell.SetBlank();
            else if (v is bool)
                cell.SetCellValue((bool)v);
            else if (v is IConvertible && !(v is string) && !(v is char) && !(v is DateTime))
                cell.SetCellValue(Convert.ToDouble(v));
            else
                cell.SetCellValue(v.ToString());
        }

        public Range get_Resize(object RowSize, object ColumnSize)
        {
            return new Range(sheet, firstRow, firstCol, firstRow + Convert.ToInt32(RowSize) - 1, firstCol + Convert.ToInt32(ColumnSize) - 1);
        }

        public Range EntireColumn
        {
            // The range ends at the sheet's last used row, not at the sheet's last row as in
            // Excel.
            get { return new Range(sheet, 0, firstCol, Math.Max(sheet.LastRowNum, 0), lastCol); }
        }

        /// <summary>
        /// 按各列最长的文字设置列宽
        /// </summary>
        public object AutoFit()
        {
            for (int c = firstCol; c <= lastCol; c++)
            {
                int chars = 8;
                for (int r = firstRow; r <= lastRow; r++)
                {
                    IRow row = sheet.GetRow(r);
                    ICell cell = row == null ? null : row.GetCell(c);
                    if (cell != null) chars = Math.Max(chars, cell.ToString().Length + 2);
                }
                sheet.SetColumnWidth(c, Math.Min(chars, 255) * 256);
            }
            return null;
        }
    }
}
