/*
 * Moves product rows between Excel workbooks and DataTables through Excel COM automation. Get
 * opens an existing file in a hidden Excel instance and reads rows below a title row into an
 * 11-column table. It replaces non-numeric price and count cells, drops rows with too many bad
 * cells, and stops at the first fully empty row. Creat writes a header row, then the table's cells
 * in one block assignment, and saves to the given path. Get quits Excel whether it succeeds or
 * fails, while Creat quits it after the save attempt.
 */
using System;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Globalization;
using Microsoft.Office.Interop.Excel;

namespace PelneLor.Common
{
    public class ExcelOperator
    {
        /// <summary>
        /// 读取Excel文件到datatable对象
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable Get(string ExcelPath)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            // The cell loop fills the row by position, so column A maps to ProName and B to
            // ProNum. Columns D through H (indexes 3 to 7) are the decimal and int fields checked
            // below.
            dt.Columns.Add(new DataColumn("ProName", typeof(string)));
            dt.Columns.Add(new DataColumn("ProNum", typeof(string)));
            dt.Columns.Add(new DataColumn("ProUnit", typeof(string)));
            dt.Columns.Add(new DataColumn("ProShopPrice", typeof(decimal)));
            dt.Columns.Add(new DataColumn("ProMarketPrice", typeof(decimal)));
            dt.Columns.Add(new DataColumn("ProWeight", typeof(decimal)));
            dt.Columns.Add(new DataColumn("ProScalar", typeof(int)));
            dt.Columns.Add(new DataColumn("ProMinScalar", typeof(int)));
            dt.Columns.Add(new DataColumn("ProProducer", typeof(string)));
            dt.Columns.Add(new DataColumn("ProSimpleInfo", typeof(string)));
            dt.Columns.Add(new DataColumn("ProInfo", typeof(string)));

            // Row 1 is the title, so the loop reads rows 2 to 1002, at most 1001 data rows.
            // Anything below row 1002 is never read.
            int RowsMax = 1002;//第一行为标题
            // ColumnsMax is 11, so each row is read from column A to column K.
            int ColumnsMax = dt.Columns.Count;
            //1 创建Excel对象
            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
            xlApp.Visible = false;

            try
            {
                xlApp.Workbooks.Add(Missing.Value);

                // 转换字符串为数字 必需
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

                //打开一个现有的工作薄 
                Microsoft.Office.Interop.Excel.Workbook missWorkBook = xlApp.Workbooks.Open(ExcelPath,
                                 Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                 Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                 Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                 Missing.Value, Missing.Value);

                //提取当前激活的Sheet
                Worksheet missSheet = (Worksheet)xlApp.ActiveSheet;

                DataRow drNew = null;
                int nRowsCountOfEmpty = 0;//记录一行为空的行数
                int nErrors = 0;
                //跳过第一行，标题行
                for (int i = 2; i <= RowsMax; i++)
                {
                    // Both counters are reset for each row, so a row is judged only by its own
                    // cells.
                    nRowsCountOfEmpty = 0;
                    nErrors = 0;
                    drNew = dt.NewRow();
                    Range rngTemp = null;
                    for (int j = 1; j <= ColumnsMax; j++)
                    {
                        // Builds a single-letter address from the column number: j = 1 gives A and
                        // j = 11 gives K, so with i = 2 the first cell read is A2. This scheme
                        // only covers up to 26 columns.
                        rngTemp = missSheet.get_Range(string.Format("{0}{1}",
                                                      (char)(65 + j - 1), i), Missing.Value);
                        // An empty cell leaves that DataRow field at DBNull and counts toward the
                        // fully-empty-row test.
                        if (rngTemp.Value2 == null)
                        {
                            nRowsCountOfEmpty++;
                            continue;
                        }
                        int nColumn = j - 1;
                        // Columns D to H must hold numbers. Each cell rejected by both WebUtility
                        // checks counts as an error, and on the third error the rest of the row is
                        // not read.
                        if (nColumn >= 3 && nColumn <= 7)
                        {
                            if (!WebUtility.isDecimal(rngTemp.Value2) && !WebUtility.isNumeric(rngTemp.Value2))
                            {
                                nErrors++;
                                if (nErrors > 2)
                                {
                                    break;
                                }
                            }
                        }
                        switch (nColumn)
                        {
                            case 3:
                            case 4:
                            case 5:
                                // A cell that fails WebUtility.isDecimal is stored as 0.0 instead.
                                // For example, a price cell holding text becomes 0 and the row is
                                // still kept, as long as it has no more than two such errors.
                                drNew[j - 1] = WebUtility.isDecimal(rngTemp.Value2) ? rngTemp.Value2 : 0.0;
                                break;
                            case 6:
                            case 7:
                                // Count columns get the same treatment, with 0 stored when
                                // WebUtility.isNumeric rejects the cell.
                                drNew[j - 1] = WebUtility.isNumeric(rngTemp.Value2) ? rngTemp.Value2 : 0;
                                break;
                            default:
                                // All other columns are stored as the cell value's text.
                                drNew[j - 1] = (rngTemp.Value2 != null ? rngTemp.Value2.ToString() : string.Empty);
                                break;
                        }
                    }
                    // Only a row whose 11 cells were all empty ends reading; a partly empty row is
                    // still added.
                    if (nRowsCountOfEmpty == ColumnsMax)//一整行为空，则表示结束
                    {
                        break;
                    }
                    else//一行不全为空，加载数据
                    {
                        // A row with three or more bad numeric cells is dropped, and reading goes
                        // on with the next row.
                        if (nErrors > 2) //出错个数大于2
                        {
                            continue;
                        }
                        dt.Rows.Add(drNew);
                        drNew = null;
                    }
                }
                xlApp.Quit();

                xlApp = null;
                return dt;
            }
            catch
            {
                // Any failure, including a missing file or a bad cell, is reported as a damaged
                // file and the original error is lost; Excel is still quit on this path.
                xlApp.Quit();
                throw (new Exception("该Excel文件已被损坏,无法被读取!"));
            }
        }

        /// <summary>
        /// 生成一个Excel文件
        /// </summary>
        public static void Creat(string ExcelPath, object[] objHead, System.Data.DataTable dt)
        {
            //1 创建Excel对象
            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
            if (xlApp == null)
            {
                return;
            }
            xlApp.Visible = false;
            Microsoft.Office.Interop.Excel.Workbooks workbooks = xlApp.Workbooks;
            Microsoft.Office.Interop.Excel.Workbook workbook = workbooks.Add(Missing.Value);
            Microsoft.Office.Interop.Excel.Worksheet worksheet = (Worksheet)workbook.Worksheets[1];

            // The header range runs from A1 to the letter of the last header, so three headers
            // give A1:C1.
            Range rng = worksheet.get_Range("A1", string.Format("{0}1", (char)(65 + objHead.Length - 1)));
            rng.Value2 = objHead;
            //创建一个二维数组，用来批量输出数据到excel，比一个个输出要好
            object[,] objData = new object[dt.Rows.Count, objHead.Length];
            //初始化Excel Sheet
            rng = worksheet.get_Range("A2", Missing.Value);

            // dt must have no more columns than objHead has entries, because objData is sized by
            // the header count but filled by the table's column count.
            for (int indx1 = 0; indx1 < dt.Rows.Count; indx1++)
            {
                for (int indx2 = 0; indx2 < dt.Columns.Count; indx2++)
                {
                    objData[indx1, indx2] = dt.Rows[indx1][indx2];
                }
            }
            // Resizing the A2 anchor to the table's size lets one Value2 assignment fill the whole
            // block. For example, 10 rows by 3 columns covers A2:C11.
            rng = rng.get_Resize(dt.Rows.Count, dt.Columns.Count);
            rng.Value2 = objData;
            rng.EntireColumn.AutoFit();

            try
            {
                // Any error from SaveAs is caught and discarded, so the caller gets no sign that
                // the file was not written.
                workbook.SaveAs(ExcelPath, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                Missing.Value, XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value,
                                Missing.Value, Missing.Value, Missing.Value);
            }
            catch
            {
            }
            finally
            {
                xlApp.Quit();//结束excel进程，否则此process一直END不了，无法从进程里面关掉。
                //将内存中的这个值回收，让出内存空间给别人用，这样至少可以让excel还有创建它的程序占有的内存空间不会越来越大
                xlApp = null;
            }
        }
    }
}
