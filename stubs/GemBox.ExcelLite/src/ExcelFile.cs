// Stand-in for GemBox.ExcelLite (the free edition of GemBox Spreadsheet), which no package registry serves.
// Only the members that the web site's product export (Admin/Product/Product_List.aspx.cs) calls are here:
// the sheets, cells, rows and columns are kept in memory and SaveXls hands the writing of the .xls (BIFF8)
// file on to the NuGet package NPOI. Units follow the callers: font size and row height in twips
// (1/20 point), font weight 700 = bold, column width in 1/256 of a character.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace GemBox.ExcelLite
{
    /// <summary>
    /// 工作簿
    /// </summary>
    public class ExcelFile
    {
        private readonly ExcelWorksheetCollection worksheets = new ExcelWorksheetCollection();

        public ExcelFile() { }

        public ExcelWorksheetCollection Worksheets
        {
            get { return worksheets; }
        }

        /// <summary>
        /// 以 Excel 97-2003 (.xls) 格式保存
        /// </summary>
        public void SaveXls(string fileName)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            foreach (ExcelWorksheet ws in worksheets)
            {
                ws.WriteTo(book, book.CreateSheet(ws.Name), styles);
            }
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
        }
    }

    public class ExcelWorksheetCollection : List<ExcelWorksheet>
    {
        public ExcelWorksheet Add(string name)
        {
            ExcelWorksheet ws = new ExcelWorksheet(name);
            base.Add(ws);
            return ws;
        }
    }

    /// <summary>
    /// 工作表
    /// </summary>
    public class ExcelWorksheet
    {
        internal readonly string Name;
        internal readonly SortedDictionary<long, ExcelCell> CellMap = new SortedDictionary<long, ExcelCell>();
        internal readonly List<CellRange> MergedRanges = new List<CellRange>();
        private readonly CellRange cells;
        private readonly ExcelRowCollection rows = new ExcelRowCollection();
        private readonly ExcelColumnCollection columns = new ExcelColumnCollection();

        internal ExcelWorksheet(string name)
        {
            Name = name;
            cells = new CellRange(this, 0, 0, 65535, 255);
        }

        public CellRange Cells { get { return cells; } }
        public ExcelRowCollection Rows { get { return rows; } }
        public ExcelColumnCollection Columns { get { return columns; } }

        internal ExcelCell GetCell(int row, int column)
        {
            long key = ((long)row << 16) | (uint)column;
            ExcelCell cell;
            if (!CellMap.TryGetValue(key, out cell))
            {
                cell = new ExcelCell(row, column);
                CellMap.Add(key, cell);
            }
            return cell;
        }

        internal void WriteTo(HSSFWorkbook book, ISheet sheet, Dictionary<string, ICellStyle> styles)
        {
            foreach (KeyValuePair<int, ExcelColumn> c in columns.Items)
            {
                if (c.Value.Width > 0)
                    sheet.SetColumnWidth(c.Key, Math.Min(c.Value.Width, 255 * 256));
            }
            foreach (KeyValuePair<int, ExcelRow> r in rows.Items)
            {
                if (r.Value.Height > 0)
                    (sheet.GetRow(r.Key) ?? sheet.CreateRow(r.Key)).Height = (short)r.Value.Height;
            }
            foreach (ExcelCell ec in CellMap.Values)
            {
                IRow row = sheet.GetRow(ec.Row) ?? sheet.CreateRow(ec.Row);
                ICell cell = row.CreateCell(ec.Column);
                SetValue(cell, ec.Value);
                ExcelColumn col;
                columns.Items.TryGetValue(ec.Column, out col);
                ICellStyle style = GetStyle(book, styles, ec.StyleOrNull, col == null ? null : col.StyleOrNull);
                if (style != null)
                    cell.CellStyle = style;
            }
            foreach (CellRange m in MergedRanges)
            {
                sheet.AddMergedRegion(new CellRangeAddress(m.FirstRow, m.LastRow, m.FirstColumn, m.LastColumn));
            }
        }

        private static void SetValue(ICell cell, object value)
        {
            if (value == null || value is DBNull)
                return;
            // Dates are written as text in this stub, unlike GemBox, which stores a DateTime in a
            // cell as a numeric date value.
            if (value is DateTime)
                cell.SetCellValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"));
            else if (value is bool)
                cell.SetCellValue((bool)value);
            else if (value is IConvertible && !(value is string) && !(value is char))
                cell.SetCellValue(Convert.ToDouble(value));
            else
                cell.SetCellValue(value.ToString());
        }

        /// <summary>
        /// 单元格样式优先，其次为列样式；相同的样式只建一次（.xls 最多约 4000 个样式）
        /// </summary>
        private static ICellStyle GetStyle(HSSFWorkbook book, Dictionary<string, ICellStyle> styles, CellStyle cs, CellStyle colStyle)
        {
            if (cs == null && colStyle == null)
                return null;
            ExcelFont f = cs == null ? null : cs.FontOrNull;
            ExcelFont cf = colStyle == null ? null : colStyle.FontOrNull;
            int size = f != null && f.Size > 0 ? f.Size : (cf != null ? cf.Size : 0);
            int weight = f != null && f.Weight > 0 ? f.Weight : (cf != null ? cf.Weight : 0);
            string name = f != null && f.Name != null ? f.Name : (cf != null ? cf.Name : null);
            HorizontalAlignmentStyle align = cs != null && cs.HorizontalAlignment != HorizontalAlignmentStyle.General
                ? cs.HorizontalAlignment : (colStyle != null ? colStyle.HorizontalAlignment : HorizontalAlignmentStyle.General);
            string key = size + "|" + weight + "|" + name + "|" + align;
            ICellStyle style;
            if (styles.TryGetValue(key, out style))
                return style;
            style = book.CreateCellStyle();
            if (size > 0 || weight > 0 || name != null)
            {
                IFont font = book.CreateFont();
                if (size > 0) font.FontHeight = size;
                if (weight >= 700) font.IsBold = true;
                if (name != null) font.FontName = name;
                style.SetFont(font);
            }
            if (align == HorizontalAlignmentStyle.Center) style.Alignment = HorizontalAlignment.Center;
            styles.Add(key, style);
            return style;
        }
    }

    /// <summary>
    /// 单元格区域
    /// </summary>
    public class CellRange
    {
        private readonly ExcelWorksheet sheet;
        internal readonly int FirstRow, FirstColumn, LastRow, LastColumn;
        private bool merged;

        internal CellRange(ExcelWorksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            FirstRow = firstRow; FirstColumn = firstColumn; LastRow = lastRow; LastColumn = lastColumn;
        }

        public ExcelCell this[int row, int column]
        {
            get { return sheet.GetCell(FirstRow + row, FirstColumn + column); }
        }

        public CellRange GetSubrangeAbsolute(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            return new CellRange(sheet, firstRow, firstColumn, lastRow, lastColumn);
        }

        public bool Merged
        {
            get { return merged; }
            set
            {
                if (value && !merged) sheet.MergedRanges.Add(this);
                if (!value && merged) sheet.MergedRanges.Remove(this);
                merged = value;
            }
        }
    }

    public class ExcelCell
    {
        internal readonly int Row, Column;
        internal CellStyle StyleOrNull;

        internal ExcelCell(int row, int column) { Row = row; Column = column; }

        public object Value { get; set; }

        public CellStyle Style
        {
            get { return StyleOrNull ?? (StyleOrNull = new CellStyle()); }
        }
    }

    public class CellStyle
    {
        internal ExcelFont FontOrNull;

        public ExcelFont Font
        {
            get { return FontOrNull ?? (FontOrNull = new ExcelFont()); }
        }

        public HorizontalAlignmentStyle HorizontalAlignment { get; set; }
    }

    public class ExcelFont
    {
        /// <summary>字号（1/20 磅）</summary>
        public int Size { get; set; }
        /// <summary>粗细，700 为粗体</summary>
        public int Weight { get; set; }
        public string Name { get; set; }
    }

    public class ExcelRowCollection
    {
        internal readonly SortedDictionary<int, ExcelRow> Items = new SortedDictionary<int, ExcelRow>();

        public ExcelRow this[int index]
        {
            get
            {
                ExcelRow row;
                if (!Items.TryGetValue(index, out row)) Items.Add(index, row = new ExcelRow());
                return row;
            }
        }
    }

    public class ExcelRow
    {
        /// <summary>行高（1/20 磅）</summary>
        public int Height { get; set; }
    }

    public class ExcelColumnCollection
    {
        internal readonly SortedDictionary<int, ExcelColumn> Items = new SortedDictionary<int, ExcelColumn>();

        public ExcelColumn this[int index]
        {
            get
            {
                ExcelColumn col;
                if (!Items.TryGetValue(index, out col)) Items.Add(index, col = new ExcelColumn());
                return col;
            }
        }
    }

    public class ExcelColumn
    {
        internal CellStyle StyleOrNull;

        /// <summary>列宽（1/256 字符）</summary>
        public int Width { get; set; }

        public CellStyle Style
        {
            get { return StyleOrNull ?? (StyleOrNull = new CellStyle()); }
        }
    }

    /// <summary>
    /// Only General and Center exist here, while the GemBox enum also has Left, Right and other
    /// alignments. GetStyle maps only Center to NPOI.
    /// </summary>
    public enum HorizontalAlignmentStyle { General, Center }
}
