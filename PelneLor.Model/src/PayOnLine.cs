/*
 * Holds the settings of one online payment platform and fills them from a DataRow. A caller either
 * builds an empty instance and sets its properties, or passes a row to the DataRow constructor,
 * which hands it to LoadFromDataRow. Loading reads every column as text. The nullable integer and
 * boolean properties are set only when that text is non-empty. The string properties are copied as
 * they are, so a DBNull column becomes an empty string rather than null.
 */
using System;
using System.Data;



namespace PelneLor.Model
{
    /// <summary>
    /// 在线支付平台实体类
    /// </summary>
    public class PayOnLine
    {
        #region 字段
        private int? _pol_id;
        private string _pol_name;
        private int? _pol_interface;
        private string _pol_account;
        private string _pol_miyao;
        private string _pol_prentid;
        private string _pol_email;
        private string _pol_sustainmoney;
        private bool? _pol_isopen;
        private string _pol_explain;
        private string _pol_correlationweburl;
        #endregion 字段
        #region 属性

        /// <summary>
        /// 支付平台ID
        /// </summary>
        public int? Pol_ID
        {
            get { return _pol_id; }
            set { _pol_id = value; }
        }
        /// <summary>
        /// 支付平台名称
        /// </summary>
        public string Pol_Name
        {
            get { return _pol_name; }
            set { _pol_name = value; }
        }
        /// <summary>
        /// 支付平台接口(0-国付宝，1-支付宝,2-财付通,3-银联.4-网银在线)
        /// </summary>
        public int? Pol_Interface
        {
            get { return _pol_interface; }
            set { _pol_interface = value; }
        }
        /// <summary>
        /// 账户
        /// </summary>
        public string Pol_Account
        {
            get { return _pol_account; }
            set { _pol_account = value; }
        }
        /// <summary>
        /// 平台秘钥
        /// </summary>
        public string Pol_MiYao
        {
            get { return _pol_miyao; }
            set { _pol_miyao = value; }
        }
        /// <summary>
        /// 商户服务器编号
        /// </summary>
        public string Pol_PrentID
        {
            get { return _pol_prentid; }
            set { _pol_prentid = value; }
        }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string Pol_Email
        {
            get { return _pol_email; }
            set { _pol_email = value; }
        }
        public string Pol_SustainMoney
        {
            get { return _pol_sustainmoney; }
            set { _pol_sustainmoney = value; }
        }
        /// <summary>
        /// 没有开启(False)开启(true)
        /// </summary>
        public bool? Pol_IsOpen
        {
            get { return _pol_isopen; }
            set { _pol_isopen = value; }
        }
        /// <summary>
        /// 说明
        /// </summary>
        public string Pol_Explain
        {
            get { return _pol_explain; }
            set { _pol_explain = value; }
        }
        /// <summary>
        /// 相关网址
        /// </summary>
        public string Pol_CorrelationWebUrl
        {
            get { return _pol_correlationweburl; }
            set { _pol_correlationweburl = value; }
        }
        #endregion 属性

        #region  构造函数
        public PayOnLine()
        {
        }

        /// <summary>
        /// Loading needs every column named in LoadFromDataRow to exist in the row's table; a
        /// missing name makes the DataRow indexer throw ArgumentException.
        /// </summary>
        public PayOnLine(DataRow dRow)
        {
            LoadFromDataRow(dRow);
        }
        #endregion 构造函数

        #region  加载数据
        /// <summary>
        /// Can be called again on an existing object; because Pol_ID, Pol_Interface and Pol_IsOpen
        /// are skipped when their text is empty, they keep whatever values they held before instead
        /// of being reset to null.
        /// </summary>
        public void LoadFromDataRow(DataRow dRow)
        {
            // DBNull.Value.ToString() returns an empty string, so this test is how a null column
            // is detected; int.Parse then throws FormatException on non-numeric text and
            // OverflowException on values outside the Int32 range.
            if (dRow["Pol_ID"].ToString() != "")
            {
                this.Pol_ID = int.Parse(dRow["Pol_ID"].ToString());
            }
            this.Pol_Name = dRow["Pol_Name"].ToString();
            if (dRow["Pol_Interface"].ToString() != "")
            {
                this.Pol_Interface = int.Parse(dRow["Pol_Interface"].ToString());
            }
            this.Pol_Account = dRow["Pol_Account"].ToString();
            this.Pol_MiYao = dRow["Pol_MiYao"].ToString();
            this.Pol_PrentID = dRow["Pol_PrentID"].ToString();
            this.Pol_Email = dRow["Pol_Email"].ToString();
            this.Pol_SustainMoney = dRow["Pol_SustainMoney"].ToString();
            if (dRow["Pol_IsOpen"].ToString() != "")
            {
                // A boolean column renders as "True" or "False", hence the lower-casing; "1" or
                // "true" in any case gives true, and any other non-empty text, such as "0" or
                // "yes", gives false.
                if ((dRow["Pol_IsOpen"].ToString() == "1") || (dRow["Pol_IsOpen"].ToString().ToLower() == "true"))
                {
                    this.Pol_IsOpen = true;
                }
                else
                {
                    this.Pol_IsOpen = false;
                }
            }
            this.Pol_Explain = dRow["Pol_Explain"].ToString();
            this.Pol_CorrelationWebUrl = dRow["Pol_CorrelationWebUrl"].ToString();
        }
        #endregion 加载数据
    }
}
