/*
 * Holds one order status record and fills it from a DataRow that has the OrderId, Timestamp,
 * Status and PersistStatus columns, copying each data column only when it is not DBNull.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    ///对应数据表Txs_Order_Status的对象类。自定义属性默认提供set与get访问器，可以根据实际需要进行修改、删除。。
    /// </summary>
    public class OrderStatus : ModelBase
    {
        public OrderStatus()
        {
        }

        public OrderStatus(DataRow row)
        {
            LoadFromRow(row);
        }
        #region 自定义属性
        private string orderId;
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
        private DateTime? timestamp;
        public DateTime? Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }
        /// <summary>
        /// This stays "0" when the object is built empty or when the row's Status column is DBNull.
        /// </summary>
        private string status = "0";
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        #endregion

        #region 根据row填充对象

        protected void LoadFromRow(DataRow row)
        {
            if (!row["OrderId"].Equals(DBNull.Value))
                OrderId = Convert.ToString(row["OrderId"]);
            if (!row["Timestamp"].Equals(DBNull.Value))
                Timestamp = Convert.ToDateTime(row["Timestamp"]);
            if (!row["Status"].Equals(DBNull.Value))
                Status = Convert.ToString(row["Status"]);
            // This column has no DBNull check, and the cast is an unbox. A DBNull value, or a
            // boxed type other than the enum or its underlying type, throws InvalidCastException.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }
        #endregion
    }
}
