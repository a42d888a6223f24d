/*
 * Builds one order number when the object is constructed. It joins the WI_Ddhqz prefix from the
 * first configuration row, the current time to the second, and a four-digit random tail.
 */
using System;
using System.Data;
using PelneLor.DBUtility;

namespace PelneLor.Common
{
    /// <summary>
    /// 生成新的订单号：订单号前缀（商品参数配置 WI_Ddhqz）+ 年月日时分秒 + 4 位随机数
    /// </summary>
    public class OrderNumber
    {
        /// <summary>
        /// One Random is shared by all instances; it is not thread-safe, hence the lock around
        /// Next.
        /// </summary>
        private static readonly Random random = new Random();
        private readonly string _orderID;

        public OrderNumber()
        {
            string prefix = string.Empty;
            DataTable dt = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.StoredProcedure, "PelneLor_WebsiteInfo_GetList").Tables[0];
            // No row, a missing column or DBNull all leave the prefix empty.
            if (dt.Rows.Count > 0 && dt.Columns.Contains("WI_Ddhqz") && !(dt.Rows[0]["WI_Ddhqz"] is DBNull))
                prefix = dt.Rows[0]["WI_Ddhqz"].ToString().Trim();
            int tail;
            lock (random)
            {
                tail = random.Next(0, 10000);
            }
            // The tail is zero-padded, so 42 becomes "0042".
            _orderID = prefix + DateTime.Now.ToString("yyyyMMddHHmmss") + tail.ToString("0000");
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderID
        {
            get { return _orderID; }
        }
    }
}
