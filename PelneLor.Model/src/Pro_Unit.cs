/*
 * Holds one product unit (ID, name, description and an optional sort order) and maps it to and
 * from a DataRow, together with PersistStatus from ModelBase. LoadFromRow and FillDataRow handle
 * the ID, name and order only. The description is kept solely through its property.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    /// <summary>
    /// 产品单位
    /// </summary>
    public class Pro_Unit : ModelBase
    {
        /// <summary>
        /// 节能重量单位编号
        /// </summary>
        private int _prou_id;
        /// <summary>
        /// 节能重量单位描述
        /// </summary>
        private string _prou_descriptoin;
        /// <summary>
        /// 节能重量单位名称
        /// </summary>
        private string _prou_name;
        /// <summary>
        /// 节能重量单位排序
        /// </summary>
        private int? _prou_order;
        /// <summary>
        /// 默认构造函数
        /// </summary>
		public Pro_Unit()
		{		   
		}
        /// <summary>
        /// A plain int, so it reads 0 until LoadFromRow or a caller sets it.
        /// </summary>
        public int ProU_ID
		{
			get{ return _prou_id; }
			set{ _prou_id = value; }
		}
        /// <summary>
        /// 节能重量单位描述
        /// </summary>
        public string ProU_Descriptoin
        {
            get { return _prou_descriptoin; }
            set { _prou_descriptoin = value; }
        }
        /// <summary>
        /// 节能重量单位名称
        /// </summary>
        public string ProU_Name
        {
            get { return _prou_name; }
            set { _prou_name = value; }
        }
        /// <summary>
        /// 节能重量单位排序
        /// </summary>
        public int? ProU_Order
        {
            // Nullable, so a DBNull ProU_Order column leaves it null, which lets callers tell an
            // unset order apart from 0.
            get { return _prou_order; }
            set { _prou_order = value; }
        }

        /// <summary>
        /// 从DataRow生成Pro_Unit的对象
        /// </summary>
        /// <param name="row">数据库返回的记录</param>
        public Pro_Unit(DataRow row)
        {
            LoadFromRow(row);
        }

        /// <summary>
        /// 从DataRow生成Pro_Unit的对象
        /// </summary>
        /// <param name="row">数据库返回的记录</param>
        public void LoadFromRow(DataRow row)
        {
            // Columns are copied only when they are not DBNull. PersistStatus is then unboxed
            // without a check, so that column must exist and hold an EnumPersistStatus-compatible
            // value, or the cast throws.
            if (!row["ProU_ID"].Equals(DBNull.Value))
                this.ProU_ID = Convert.ToInt32(row["ProU_ID"]);
            if (!row["ProU_Name"].Equals(DBNull.Value))
                this.ProU_Name = Convert.ToString(row["ProU_Name"]);
            if (!row["ProU_Order"].Equals(DBNull.Value))
                this.ProU_Order = Convert.ToInt32(row["ProU_Order"]);
            this.PersistStatus = (EnumPersistStatus)row["PersistStatus"];
        }

        /// <summary>
        /// 填充除identity类型之外的字段到DataRow中
        /// </summary>
        /// <param name="newRow">要保存Pro_Unit对象的数据行</param>
        public void FillDataRow(DataRow newRow)
        {
            // Writes PersistStatus, ProU_ID, ProU_Name and ProU_Order, so the row's table must
            // have these four columns.
            newRow["PersistStatus"] = PersistStatus;
            newRow["ProU_ID"] = ProU_ID;
            newRow["ProU_Name"] = ProU_Name;
            newRow["ProU_Order"] = ProU_Order;
        }
    }
}
