/*
 * Holds one administrator account record as plain get/set properties over private fields, and can
 * fill itself from an ADO.NET DataRow. The DataRow constructor hands the row to LoadFromRow, which
 * copies each named column into the matching property. The parameterless constructor leaves every
 * field at its type default. No property checks or transforms what it stores.
 */
using System;
using System.Data;

namespace PelneLor.Model
{
	/// <summary>
	/// 实体类Administrator 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Administrators
	{
        /// <summary>
        /// Leaves every field at its default: numbers are 0, strings are null and dates are
        /// DateTime.MinValue. It is meant for callers that set the properties themselves.
        /// </summary>
        public Administrators()
        {}
        #region Model
        private int _admin_id;
        private string _admin_name;
        private string _admin_password;
        private string _admin_popedom;
        private DateTime _admin_lastlogintime;
        private string _admin_lastloginip;
        private int _admin_state;
        private DateTime _admin_managestarttime;
        private DateTime _admin_manageendtime;
        /// <summary>
        /// These four ints have no range checks, and a DBNull column leaves them at 0 after
        /// loading.
        /// </summary>
        private int  admin_Power;
        private int admin_Radion1;
        private int admin_Radion2;
        private int admin_isLogin;
        private string role;
        public int Admin_ID
        {
            set { _admin_id = value; }
            get { return _admin_id; }
        }
        public string Admin_Name
        {
            set { _admin_name = value; }
            get { return _admin_name; }
        }
        /// <summary>
        /// Stores whatever text the row held in Admin_PassWord; the class does no hashing or
        /// comparing of it.
        /// </summary>
        public string Admin_PassWord
        {
            set { _admin_password = value; }
            get { return _admin_password; }
        }

        public string Admin_Popedom
        {
            set { _admin_popedom = value; }
            get { return _admin_popedom; }
        }
        public DateTime Admin_LastLoginTime
        {
            set { _admin_lastlogintime = value; }
            get { return _admin_lastlogintime; }
        }
        public string Admin_LastLoginIP
        {
            set { _admin_lastloginip = value; }
            get { return _admin_lastloginip; }
        }
        /// <summary>
        /// 0只读用户，1 管理员
        /// </summary>
        public int Admin_State
        {
            set { _admin_state = value; }
            get { return _admin_state; }
        }
        public DateTime Admin_ManageStartTime
        {
            set { _admin_managestarttime = value; }
            get { return _admin_managestarttime; }
        }
        public DateTime Admin_ManageEndTime
        {
            set { _admin_manageendtime = value; }
            get { return _admin_manageendtime; }
        }

        public string Admin_Role
        {
            get { return role; }
            set { role = value; } 
        }

        public int Admin_Power
        {
            get { return admin_Power; }
            set { admin_Power = value; }
        }
        public int Admin_Radion1
        {
            get { return admin_Radion1; }
            set { admin_Radion1 = value; }
        }
        public int Admin_Radion2
        {
            get { return admin_Radion2; }
            set { admin_Radion2 = value; }
        }

        public int Admin_isLogin
        {
            get { return admin_isLogin; }
            set { admin_isLogin = value; }
        }

        #endregion Model


        /// <summary>
        /// The row must contain every column that LoadFromRow reads, because indexing a missing
        /// column name throws ArgumentException.
        /// </summary>
        public Administrators(DataRow dRow)
        {
            LoadFromRow(dRow);
        }
        /// <summary>
        /// Numeric and date columns are parsed only when their text is non-empty. A DBNull column
        /// gives "" from ToString, so the column is skipped and the property keeps its default, 0
        /// or DateTime.MinValue. Text that is present but not a valid number or date makes
        /// int.Parse or DateTime.Parse throw FormatException, and construction is aborted.
        /// </summary>
        private void LoadFromRow(DataRow dRow)
        {
            
            if (dRow["Admin_ID"].ToString() != "")
            {
                this.Admin_ID = int.Parse(dRow["Admin_ID"].ToString());
            }
            // String columns are copied without a guard, so a DBNull value becomes the empty
            // string rather than null.
            this.Admin_Name = dRow["Admin_Name"].ToString();
            this.Admin_PassWord = dRow["Admin_PassWord"].ToString();
            this.Admin_Popedom = dRow["Admin_Popedom"].ToString();
            if (dRow["Admin_LastLoginTime"].ToString() != "")
            {
                // The date makes a round trip: ToString formats it under the current culture and
                // DateTime.Parse reads it back under that same culture. The general format drops
                // fractions of a second, so a stored time with milliseconds comes back without
                // them.
                this.Admin_LastLoginTime = DateTime.Parse(dRow["Admin_LastLoginTime"].ToString());
            }
            this.Admin_LastLoginIP = dRow["Admin_LastLoginIP"].ToString();
            if (dRow["Admin_State"].ToString() != "")
            {
                this.Admin_State = int.Parse(dRow["Admin_State"].ToString());
            }
            if (dRow["Admin_ManageStartTime"].ToString() != "")
            {
                this.Admin_ManageStartTime = DateTime.Parse(dRow["Admin_ManageStartTime"].ToString());
            }

            if (dRow["Admin_ManageEndTime"].ToString() != "")
            {
                this.Admin_ManageEndTime = DateTime.Parse(dRow["Admin_ManageEndTime"].ToString());
            }
            if (dRow["Admin_Power"].ToString() != "")
            {
                this.Admin_Power = int.Parse(dRow["Admin_Power"].ToString());
            }
            if (dRow["Admin_Radion1"].ToString() != "")
            {
                this.Admin_Radion1 = int.Parse(dRow["Admin_Radion1"].ToString());
            }
            if (dRow["Admin_Radion2"].ToString() != "")
            {
                this.Admin_Radion2 = int.Parse(dRow["Admin_Radion2"].ToString());
            }
            if (dRow["Admin_isLogin"].ToString() != "")
            {
                this.Admin_isLogin = int.Parse(dRow["Admin_isLogin"].ToString());
            }

            // Like the other string columns, Admin_Role is never null after loading; a DBNull
            // value becomes "".
            this.Admin_Role = dRow["Admin_Role"].ToString();


        }

    




        
	}
}
