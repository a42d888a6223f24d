/*
 * Holds a login or logout record filled from a DataRow. The protected LoadFromRow, reached from
 * outside only through the DataRow constructor, copies each non-DBNull column into its property
 * and then reads PersistStatus from the row.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
    public class LoginLog : ModelBase
    {
        #region 私有变量

        /// <summary>
        /// Plain int, so a DBNull ID column leaves 0; the other fields stay null when their columns
        /// are DBNull.
        /// </summary>
        private int id;
        private string userName;
        private string password;
        private DateTime? loginOutTime;
        private string loginIP;
        private string hostComputerName;
        private string operateNote;
        #endregion

        /// <summary>
        /// 获取或设置 ID
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 获取或设置 用户名
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        /// <summary>
        /// 获取或设置 登陆密码
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// 获取或设置 登陆/退出 时间
        /// </summary>
        public DateTime? LoginOutTime
        {
            get { return loginOutTime; }
            set { loginOutTime = value; }
        }
        /// <summary>
        /// 获取或设置 登陆IP
        /// </summary>
        public string LoginIP
        {
            get { return loginIP; }
            set { loginIP = value; }
        }
        /// <summary>
        /// 获取或设置 登陆计算机名称
        /// </summary>
        public string HostComputerName
        {
            get { return hostComputerName; }
            set { hostComputerName = value; }
        }
        /// <summary>
        /// 获取或设置  说明
        /// </summary>
        public string OperateNote
        {
            get { return operateNote; }
            set { operateNote = value; }
        }

        /// <summary>
        /// Leaves id at 0 and every other field null.
        /// </summary>
        public LoginLog() { }

        /// <summary>
        ///  构造方法
        /// </summary>
        /// <param name="row"></param>
        public LoginLog(DataRow row)
        {
            LoadFromRow(row);
        }
        #region 辅助方法
        /// <summary>
        /// All seven columns and PersistStatus must exist in the row's table, or the indexer
        /// throws; DBNull columns are skipped rather than assigned.
        /// </summary>
        protected void LoadFromRow(DataRow row)
        {
            if (!row["ID"].Equals(DBNull.Value))
                ID = Convert.ToInt32(row["ID"]);
            if (!row["UserName"].Equals(DBNull.Value))
                UserName = Convert.ToString(row["UserName"]);
            if (!row["Password"].Equals(DBNull.Value))
                Password = Convert.ToString(row["Password"]);
            // Nullable, so a DBNull time stays null instead of turning into DateTime.MinValue.
            if (!row["LoginOutTime"].Equals(DBNull.Value))
                LoginOutTime = Convert.ToDateTime(row["LoginOutTime"]);
            if (!row["LoginIP"].Equals(DBNull.Value))
                LoginIP = Convert.ToString(row["LoginIP"]);
            if (!row["HostComputerName"].Equals(DBNull.Value))
                HostComputerName = Convert.ToString(row["HostComputerName"]);

            if (!row["OperateNote"].Equals(DBNull.Value))
                OperateNote = Convert.ToString(row["OperateNote"]);

            // Has no DBNull check; the value must unbox to EnumPersistStatus, meaning the enum
            // itself or exactly its underlying integer type.
            PersistStatus = (EnumPersistStatus)row["PersistStatus"];

        }
        #endregion 
    }
}
