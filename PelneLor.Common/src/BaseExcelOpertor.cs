/*
 * Builds an empty DataTable with the column layout used for product rows: ProID as a string, three
 * int ID columns, name and number as strings, shop price, price and weight as decimal, two int
 * counts, and three text columns. The table comes back with no rows, and callers fill it.
 */
using System.Data;

namespace PelneLor.Common
{
    public class BaseExcelOpertor
    {
        /// <summary>
        /// 创建datatable对象
        /// </summary>
        /// <returns></returns>
        public DataTable CreateDT()
        {
            // Columns are added in a fixed order, so any access by column index depends on it.
            // This layout has 14 columns and differs from the 11-column table that
            // ExcelOperator.Get builds.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ProID", typeof(string)));
            dt.Columns.Add(new DataColumn("ProCID", typeof(int)));
            dt.Columns.Add(new DataColumn("ProUID", typeof(int)));
            dt.Columns.Add(new DataColumn("ProPID", typeof(int)));
            dt.Columns.Add(new DataColumn("ProName", typeof(string)));
            dt.Columns.Add(new DataColumn("ProNum", typeof(string)));
            dt.Columns.Add(new DataColumn("ProShopPrice", typeof(decimal)));
            dt.Columns.Add(new DataColumn("ProPrice", typeof(decimal)));
            dt.Columns.Add(new DataColumn("ProWeight", typeof(decimal)));
            dt.Columns.Add(new DataColumn("ProScalar", typeof(int)));
            dt.Columns.Add(new DataColumn("ProMinScalar", typeof(int)));
            dt.Columns.Add(new DataColumn("ProProducer", typeof(string)));
            dt.Columns.Add(new DataColumn("ProSimpleInfo", typeof(string)));
            dt.Columns.Add(new DataColumn("ProInfo", typeof(string)));

            return dt;
        }
    }
}
